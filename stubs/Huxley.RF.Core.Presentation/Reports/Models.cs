// Stand-in for the host report library's row model and the sorting it offers beyond the columns.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace VALNEVIK.Huxley.RF.API.Reports.Models
{
    /// <summary>
    /// One row of a report.
    /// </summary>
    public class ReportRow
    {
        public string Text { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}

namespace VALNEVIK.Huxley.RF.Data.DataModels
{
    /// <summary>
    /// A row model that can be sorted by fields that no column shows.
    /// </summary>
    public interface IRFSortingEx
    {
    }
}

namespace VALNEVIK.Huxley.RF.API.Reports.DataModels
{
    [AttributeUsage(AttributeTargets.Property)]
    public class SortableFieldAttribute : Attribute
    {
        public string Description { get; set; }
    }
}

namespace VALNEVIK.Huxley.RF.Core.Presentation.Extensions
{
    public static class TypeExtensions
    {
        /// <summary>
        /// The type's properties that carry the attribute, with the attribute.
        /// </summary>
        public static Dictionary<PropertyInfo, T> GetPropertiesWithSpecificAttribute<T>(this Type type) where T : Attribute
        {
            return type.GetProperties()
                .Select(p => new { Property = p, Attribute = p.GetCustomAttribute<T>() })
                .Where(p => p.Attribute != null)
                .ToDictionary(p => p.Property, p => p.Attribute);
        }
    }
}
