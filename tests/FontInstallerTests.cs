/*
 * Two tests drive FontInstaller: one reads back the registry font entries its static step writes,
 * the other runs Install against a test fontconfig setup.
 */
using System;
using System.Collections;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace FontSetup.Tests
{
	public class FontInstallerTests
	{
		[Fact]
		public void SetRegistryValueWritesBothFontEntries()
		{
			const string FONT_KEY = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts";
			FontInstaller.SetRegistryValue();
			Assert.Equal("msyh.ttf", Registry.GetValue(FONT_KEY, "微软雅黑 (TrueType)", null));
			Assert.Equal("msyhbd.ttf", Registry.GetValue(FONT_KEY, "微软雅黑 Bold (TrueType)", null));
		}

		[Fact]
		public void InstallChangesNothingWhenFontIsInstalled()
		{
			// fonts.conf names DejaVu Sans 微软雅黑; past the check, the copy step throws under Mono
			string conf = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../fonts.conf");
			// Set before Install so fontconfig loads the fonts.conf three directories above the
			// build output, not the system one.
			Environment.SetEnvironmentVariable("FONTCONFIG_FILE", Path.GetFullPath(conf));
			// No assertion: the test passes only if Install returns without throwing.
			new FontInstaller().Install(new Hashtable());
		}
	}
}
