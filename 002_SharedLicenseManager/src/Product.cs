/*
 * Groups a product's project name, name, read key and logo image into public fields, which the
 * constructor sets without checking them.
 */
using System.Drawing;
namespace SharedLicenseManager
{
	public class Product
	{
		public string ProjectName;
		public string Name;
		public string ReadKey;
		public Image Logo;

		public Product(string projectName, string name, string readKey, Image logo)
		{
			ProjectName = projectName;
			Name = name;
			ReadKey = readKey;
			Logo = logo;
		}
	}
}
