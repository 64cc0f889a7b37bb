/*
 * Decides whether a report group may be used for a compliance region, product code and user, from
 * an XML mapping embedded in the assembly. The static constructor loads that mapping once into a
 * shared property that only this class can set. IsReportGroupAccessible looks up the group, then
 * checks its region, product and entitlement lists in turn, returning the first deny reason or
 * Allow. GenerateReportGroupMappings writes a file in the same XML shape, listing every group with
 * four products, two regions and ten entitlements, and the remaining classes define that shape
 * through serializer attributes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.RF.Framework.UAC
{
    public static class ReportsAccessMappingUtility
    {
        /// <summary>
        /// Runs once, before the first use of the class; if Deserialize throws here, the runtime
        /// wraps it in TypeInitializationException and the class stays unusable for the rest of the
        /// app domain.
        /// </summary>
        static ReportsAccessMappingUtility()
        {
            ReportGroupMappings = GetReportGroupMappings();
        }

        public static ReportGroupMappings ReportGroupMappings { get; private set; }

        /// <summary>
        /// Checks run in a fixed order, so the result names the first failing condition: a group
        /// listing only NewZealand, asked for Australia, returns DenyForRegion even if the user
        /// also lacks every entitlement. An empty list fails its check just as a missing match
        /// does, and for the user check any HasEntitlement result other than NotFound counts, so
        /// one listed entitlement is enough.
        /// </summary>
        public static ReportAccessControlResult IsReportGroupAccessible(ReportGroups reportGroup, ComplianceRegion region, ProductCode productCode, IUIUser user)
        {
            // A missing embedded resource leaves the mappings null, which denies every group.
            if (ReportGroupMappings == null)
                return ReportAccessControlResult.Deny;

            // SingleOrDefault throws InvalidOperationException if the loaded XML lists the same
            // group name twice.
            var reportGroupMapping = ReportGroupMappings.Groups.SingleOrDefault(rg => rg.Name == reportGroup);

            // group not defined in config - deny
            if (reportGroupMapping == null || !reportGroupMapping.IsValid)
                return ReportAccessControlResult.Deny;

            // group defined but does not have any config for compliance region 
            if (!reportGroupMapping.ComplianceRegionMappings.Any(m => m.Region == region))
                return ReportAccessControlResult.DenyForRegion;

            // group defined but does not have any config for product code
            if (!reportGroupMapping.ProductCodeMappings.Any(m => m.Product == productCode))
                return ReportAccessControlResult.DenyForProduct;

            // group defined but no entitlements match the conditions
            if (!reportGroupMapping.UserEntitlementMappings.Any(m => user.HasEntitlement(m.Entitlement) != EntitlementCheckResult.NotFound))
                return ReportAccessControlResult.DenyForUser;

            // all conditions are met, group is accessible
            return ReportAccessControlResult.Allow;
        }

        /// <summary>
        /// Overwrites outputFilePath with a generated mapping holding one group per ReportGroups
        /// value, each with identical lists, written with the same element and attribute names that
        /// GetReportGroupMappings reads.
        /// </summary>
        public static void GenerateReportGroupMappings(string outputFilePath)
        {
            if (File.Exists(outputFilePath))
                File.Delete(outputFilePath);

            var serializer = new XmlSerializer(typeof(ReportGroupMappings));

            // Enum.GetValues returns an untyped Array, hence Cast<object> and the cast back to
            // ReportGroups; groups are written in the order GetValues returns them.
            var mapping = new ReportGroupMappings
            {
                Groups = Enum.GetValues(typeof(ReportGroups)).Cast<object>().Select(reportGroup => new ReportGroup
                {
                    Name = (ReportGroups)reportGroup,
                    ProductCodeMappings = new List<ProductCodeMapping>
                    {
                        new ProductCodeMapping { Product = ProductCode.Standard},
                        new ProductCodeMapping { Product = ProductCode.Plus},
                        new ProductCodeMapping { Product = ProductCode.Premier},
                        new ProductCodeMapping { Product = ProductCode.Enterprise}
                    },
                    ComplianceRegionMappings = new List<ComplianceRegionMapping>
                    {
                        new ComplianceRegionMapping { Region = ComplianceRegion.Australia},
                        new ComplianceRegionMapping { Region = ComplianceRegion.NewZealand}
                    },
                    UserEntitlementMappings = new List<UserEntitlementMapping>
                    {
                        new UserEntitlementMapping { Entitlement = SystemEntitlementId.ARRDIL},
                        new UserEntitlementMapping { Entitlement = SystemEntitlementId.ARRDER},
                        new UserEntitlementMapping { Entitlement = SystemEntitlementId.ARRDIP},
                        new UserEntitlementMapping { Entitlement = SystemEntitlementId.ARRDIS},
                        new UserEntitlementMapping { Entitlement = SystemEntitlementId.ARRDPL},
                        new UserEntitlementMapping { Entitlement = SystemEntitlementId.ARRDPR},
                        new UserEntitlementMapping { Entitlement = SystemEntitlementId.ARRDPP},
                        new UserEntitlementMapping { Entitlement = SystemEntitlementId.ARRDPS},
                        new UserEntitlementMapping { Entitlement = SystemEntitlementId.ARRDFL},
                        new UserEntitlementMapping { Entitlement = SystemEntitlementId.ARRDFR}
                    }
                }).ToList()
            };

            var xmlWriter = System.Xml.XmlWriter.Create(outputFilePath);
            serializer.Serialize(xmlWriter, mapping);
            xmlWriter.Flush();
            xmlWriter.Close();
        }

        /// <summary>
        /// The resource name is this class's namespace plus .ReportsAccessMappings.xml, so it must
        /// match the embedded file's manifest name exactly; moving the class to another namespace
        /// changes the name looked up.
        /// </summary>
        static ReportGroupMappings GetReportGroupMappings()
        {
            var serializer = new XmlSerializer(typeof(ReportGroupMappings));

            // the resource file is loaded from the embedded file
            var configFileNameWithNamespace = string.Format("{0}.ReportsAccessMappings.xml", typeof(ReportsAccessMappingUtility).Namespace);
            using (var resourceStream = typeof(ReportsAccessMappingUtility).Assembly.GetManifestResourceStream(configFileNameWithNamespace))
            {
                // A null stream gives null instead of an exception, and IsReportGroupAccessible
                // turns that into Deny.
                return resourceStream == null ? null : serializer.Deserialize(resourceStream) as ReportGroupMappings;
            }
        }
    }

    public class ReportGroupMappings
    {
        [XmlArray(ElementName = "groupmappings")]
        [XmlArrayItem("group")]
        public List<ReportGroup> Groups { get; set; }

        [XmlIgnore]
        public bool AreValid
        {
            get { return Groups != null && Groups.Count > 0; }
        }
    }

    public class ReportGroup
    {
        /// <summary>
        /// Read from the name attribute as the enum member's name; XmlSerializer rejects a name
        /// that is not a ReportGroups member, failing the whole load.
        /// </summary>
        [XmlAttribute(AttributeName = "name")]
        public ReportGroups Name { get; set; }

        [XmlArray(ElementName = "productcodemappings")]
        [XmlArrayItem("productcodemapping")]
        public List<ProductCodeMapping> ProductCodeMappings { get; set; }

        [XmlArray(ElementName = "complianceregionmappings")]
        [XmlArrayItem("complianceregionmapping")]
        public List<ComplianceRegionMapping> ComplianceRegionMappings { get; set; }

        [XmlArray(ElementName = "userentitlementmappings")]
        [XmlArrayItem("userentitlementmapping")]
        public List<UserEntitlementMapping> UserEntitlementMappings { get; set; }

        [XmlIgnore]
        public bool IsValid 
        { 
            // Checks only that each list element was present, not that it has entries; a present
            // but empty list passes here and is denied later with the matching specific reason.
            get { return ProductCodeMappings != null && ComplianceRegionMappings != null && UserEntitlementMappings != null; }
        }

    }

    public class ProductCodeMapping
    {
        [XmlAttribute(AttributeName = "product")]
        public ProductCode Product { get; set; }
    }

    public class ComplianceRegionMapping
    {
        [XmlAttribute(AttributeName = "region")]
        public ComplianceRegion Region { get; set; }
    }

    public class UserEntitlementMapping
    {
        [XmlAttribute(AttributeName = "systementitlement")]
        public SystemEntitlementId Entitlement { get; set; }
    }
}
