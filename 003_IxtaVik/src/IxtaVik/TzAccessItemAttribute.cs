/*
 * Attribute that pairs a license item type with an access area; the license type is also handed to
 * the license base.
 */
namespace IxtaVik
{
	public class TzAccessItemAttribute : TzLicenseAttributeBase
	{
		public readonly TzLicenseItemType LicenseType;
		public readonly TzAccessArea AccessArea;
		public TzAccessItemAttribute(TzLicenseItemType licenseType, TzAccessArea accessArea) : base(licenseType)
		{
			LicenseType = licenseType;
			AccessArea = accessArea;
		}
	}
}
