/*
 * During setup, checks whether the font family named in the literal already resolves, and if not,
 * copies every file from a "font" folder beside the assembly into the Windows Fonts folder and
 * then registers two font files under the machine's Fonts registry key.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using Microsoft.Win32;
using System.Drawing;
using System.Reflection;
using System.IO;

namespace FontSetup
{
	[RunInstaller(true)]
	public class FontInstaller : Installer
	{
		IContainer components;

		public FontInstaller()
		{
			this.InitializeComponent();
		}

		//安装时执行的动作     
		public override void Install(IDictionary stateSaver)
		{
			// Runs the base install first, so it still happens when the early return below skips
			// the font work.
			base.Install(stateSaver);
			//产生“微软雅黑”字体对象     
			using (Font objfont = new Font("微软雅黑", 20))
			{
				//前后若一致则认作微软雅黑字体已安装，退出     
				if (objfont.Name == "微软雅黑")
				{
					// GDI+ substitutes another family when the name is not installed, so a
					// matching name means both copying and registry writes are skipped.
					return;
				}
			}
			//---------------------------------------安装字体   
			//将软件程序集中的微软雅黑字体复制字体文件夹中   
			CopyFont();

			//修改注册表中的字体记录   
			SetRegistryValue();
		}

		/// <summary>   
		/// 修改注册表中字体文件记录   
		/// </summary>   
		public static void SetRegistryValue()
		{
			//字体注册表位置常量   
			const string FONT_KEY = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts";

			const string YH_KEY = @"微软雅黑 (TrueType)";
			const string YH_BOLD_KEY = @"微软雅黑 Bold (TrueType)";

			// Writing under HKEY_LOCAL_MACHINE needs administrator rights.
			Registry.SetValue(FONT_KEY, YH_KEY, "msyh.ttf", RegistryValueKind.String);
			Registry.SetValue(FONT_KEY, YH_BOLD_KEY, "msyhbd.ttf", RegistryValueKind.String);
		}

		/// <summary>   
		/// 复制字体文件   
		/// </summary>   
		private void CopyFont()
		{
			//获得当前程序集所在文件夹路径   
			string strExeFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			//字体文件夹   
			string strFont = Path.Combine(strExeFolder, "font");
			//当前系统盘下Windows文件夹下的Fonts文件夹路径          
			string strSysRoot = Environment.SystemDirectory;
			// Without trimming, GetDirectoryName of "C:\Windows\System32\" would return System32
			// itself instead of "C:\Windows".
			if (strSysRoot.EndsWith("\\") || strSysRoot.EndsWith("/"))
			{
				strSysRoot = strSysRoot.Substring(0, strSysRoot.Length - 1);
			}
			string strSysFonts = Path.GetDirectoryName(strSysRoot);
			strSysFonts = Path.Combine(strSysFonts, "Fonts");
			//复制字体文件夹中文件到系统字体文件夹   
			string[] fileFontNames = Directory.GetFiles(strFont);
			// Only top-level files are copied, and a missing "font" folder makes GetFiles throw.
			foreach (string s in fileFontNames)
			{
				// Overwrite, so a re-run replaces the files a partial install left in the Fonts folder.
				File.Copy(s, Path.Combine(strSysFonts, Path.GetFileName(s)), true);
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
