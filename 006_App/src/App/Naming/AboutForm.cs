using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace App.Naming
{
	internal partial class AboutForm : Form
	{
		public AboutForm(BeldaLor.PackageEnum package, NameHolder version)
		{
			// Must run first: it creates the content label, so setting its Text before this call
			// would throw a NullReferenceException.
			InitializeComponent();

			char copyrightSign = '©';

			// The label is AutoSize, so it grows to fit this multi-line text, where "\n\n" leaves
			// a blank line between blocks; a null version throws here.
			this.content.Text =
			UpdateReceiver.PackageDisplayName(package) + "\n\n" +
			copyrightSign + " GalbeRia Aviation Research B.V.\n" +
			"Panel graphics by Sam Taylor\n\n" +
			"Version " + version.Name + "\n\n" +
			"www.vendor.example\n" +
			"info@vendor.example\n\n" +
			"This software is protected by copyright law as well as other applicable laws and treaties.\n" +
			"This software is licensed (not sold) to the licensee and its use is subject to the applicable\n" +
			"GalbeRia Software Terms and Conditions.";
		}

		public string AssemblyTitle
		{
			get
			{
				// Inherited attributes are ignored, and only the first match is used.
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
				if (attributes.Length != 0)
				{
					var titleAttribute = (AssemblyTitleAttribute)attributes[0];
					// An empty title falls back to the assembly file name without extension, so a
					// code base ending in "App.exe" gives "App".
					if (titleAttribute.Title != "")
					{
						return titleAttribute.Title;
					}
				}
				return Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().EscapedCodeBase);
			}
		}

		public string AssemblyVersion
		{
			get
			{
				return Assembly.GetExecutingAssembly().GetName().Version.ToString();
			}
		}

		public string AssemblyDescription
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
				// A missing attribute yields an empty string rather than null; the three
				// properties below follow the same rule.
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyDescriptionAttribute)attributes[0]).Description;
			}
		}

		public string AssemblyProduct
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyProductAttribute)attributes[0]).Product;
			}
		}

		public string AssemblyCopyright
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
			}
		}

		public string AssemblyCompany
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyCompanyAttribute)attributes[0]).Company;
			}
		}
	}
}
