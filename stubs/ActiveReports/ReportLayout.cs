// Stand-in for GrapeCity ActiveReports' layout files (a report renderer, not rebuilt), in the form of the shipped .rpx
// files that the business logic reads: the root element's attributes set the report's properties; <Sections> holds
// <Section Type="Detail" ...>, a section holds <Control Type="AR.Field" DataField="..." .../> (AR.Field is a TextBox,
// AR.Label a Label, ...); any other child sets the properties of the object property of that name (PageSettings, Margins,
// Border). For example: <ActiveReportsLayout PrintWidth="10800"><PageSettings Orientation="Landscape"/><Sections>
// <Section Type="Detail" Name="Detail" Height="15000"><Control Type="AR.Field" Name="JIDO_NAME" DataField="JIDO_NAME"/>
// </Section></Sections></ActiveReportsLayout>
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using GrapeCity.ActiveReports.SectionReportModel;

namespace GrapeCity.ActiveReports
{
    internal static class ReportLayout
    {
        public static void Read(SectionReport report, XmlReader reader) => Apply(report, XDocument.Load(reader).Root);

        private static void Apply(object target, XElement element)
        {
            foreach (var attribute in element.Attributes())
            {
                var property = target.GetType().GetProperty(attribute.Name.LocalName);
                if (property?.GetSetMethod() == null || !IsSimple(property.PropertyType)) continue;
                // Values are set as written, with no unit conversion, and ToElement writes them
                // back the same way. ActiveReports' .rpx files give sizes in twips, which its
                // loader converts to the inches of its object model, so PrintWidth="10800" becomes
                // 7.5 there but 10800 here.
                property.SetValue(target, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(attribute.Value), null);
            }
            foreach (var child in element.Elements())
            {
                if (child.Name.LocalName == "Sections") { Apply(target, child); continue; }
                string typeName = child.Name.LocalName == "Section" || child.Name.LocalName == "Control" ? (string)child.Attribute("Type") : null;
                var type = typeName == null ? null : typeof(Section).Assembly.GetType(typeof(Section).Namespace + "." + typeName.Replace("AR.", "").Replace("Field", "TextBox"));
                object item = type != null && !type.IsAbstract && (typeof(Section).IsAssignableFrom(type) || typeof(ARControl).IsAssignableFrom(type)) ? Activator.CreateInstance(type) : null;
                if (item is Section section && target is SectionReport report) report.Sections.Add(section);
                else if (item is ARControl control && target is Section parent) parent.Controls.Add(control);
                else item = target.GetType().GetProperty(child.Name.LocalName)?.GetValue(target, null);
                if (item != null) Apply(item, child);
            }
        }

        public static void Write(SectionReport report, string path)
        {
            new XDocument(ToElement(report, "ActiveReportsLayout")).Save(path);
        }

        private static XElement ToElement(object source, string name)
        {
            var element = new XElement(name);
            if (source is Section) element.SetAttributeValue("Type", source.GetType().Name);
            if (source is ARControl) element.SetAttributeValue("Type", "AR." + source.GetType().Name.Replace("TextBox", "Field"));
            foreach (var property in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length > 0 || property.GetGetMethod() == null) continue;
                var value = property.GetValue(source, null);
                if (value == null) continue;
                if (property.GetSetMethod() != null && IsSimple(property.PropertyType))
                    element.SetAttributeValue(property.Name, TypeDescriptor.GetConverter(property.PropertyType).ConvertToInvariantString(value));
                else if (value is PageSettings || value is Margins || value is Border)
                    element.Add(ToElement(value, property.Name));
            }
            if (source is SectionReport report) element.Add(new XElement("Sections", report.Sections.Select(s => ToElement(s, "Section"))));
            if (source is Section section) element.Add(section.Controls.Select(c => ToElement(c, "Control")));
            return element;
        }

        private static bool IsSimple(Type type) => type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Color);
    }
}
