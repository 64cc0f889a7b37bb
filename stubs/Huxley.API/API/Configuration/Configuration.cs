// Stand-in for the host's product configuration types.
using System.Xml.Serialization;

namespace VALNEVIK.Huxley.API.Configuration
{
    /// <summary>
    /// Editions from lowest to highest; the framework compares them with &lt; and &gt;=. A second
    /// name for one edition is left out of XML, which writes the first.
    /// </summary>
    public enum ProductCode
    {
        AccountOnline,
        AccountRightBasics,
        [XmlIgnore] AccRightBasics = AccountRightBasics,
        Standard,
        [XmlIgnore] AccountRightStandard = Standard,
        AccountRight,
        Plus,
        [XmlIgnore] AccountRightStandardPlus = Plus,
        Premier,
        [XmlIgnore] AccountRightPremier = Premier,
        Enterprise,
        VALNEVIKBusiness
    }

    public enum ComplianceRegion
    {
        Australia,
        [XmlIgnore] AU = Australia,
        NewZealand,
        [XmlIgnore] NZ = NewZealand,
        IRE,
        [XmlIgnore] IE = IRE,
        UK,
        SA,
        Japan
    }

    public interface IProductProfile
    {
        ProductCode ProductCode { get; }

        ComplianceRegion ComplianceRegion { get; }
    }
}
