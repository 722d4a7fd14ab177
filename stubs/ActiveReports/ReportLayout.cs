// Stand-in for GrapeCity ActiveReports' layout files (a report renderer, not rebuilt). The stand-in's own plain form:
// the root element's attributes set the report's properties; a child named as a section type (PageHeader, Detail,
// GroupHeader, ...) adds that section, a section's child named as a control type (TextBox, Label, Picture, Shape, Line)
// adds that control; any other child sets the properties of the object property of that name (PageSettings, Margins, Border).
// The layout files' own form is read too: <Sections><Section Type="Detail"><Control Type="AR.Field" DataField="..."/>.
// For example: <SectionReport PrintWidth="7"><PageSettings Orientation="Landscape"/><Detail Name="detail" Height="10">
// <TextBox Name="JIDO_NAME" DataField="JIDO_NAME" Left="1" Top="1" Width="3" Height="0.3"/></Detail></SectionReport>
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
                property.SetValue(target, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(attribute.Value), null);
            }
            foreach (var child in element.Elements())
            {
                // The layout file's own form as the business logic reads it: <Sections> holds <Section Type="Detail">,
                // and a section holds <Control Type="AR.Field" DataField="..."> (AR.Field is a TextBox).
                if (child.Name.LocalName == "Sections") { Apply(target, child); continue; }
                string typeName = child.Name.LocalName;
                if ((typeName == "Section" || typeName == "Control") && child.Attribute("Type") != null)
                    typeName = child.Attribute("Type").Value.Replace("AR.", "").Replace("Field", "TextBox");
                var type = typeof(Section).Assembly.GetType(typeof(Section).Namespace + "." + typeName);
                object item = type != null && !type.IsAbstract && (typeof(Section).IsAssignableFrom(type) || typeof(ARControl).IsAssignableFrom(type)) ? Activator.CreateInstance(type) : null;
                if (item is Section section && target is SectionReport report) report.Sections.Add(section);
                else if (item is ARControl control && target is Section parent) parent.Controls.Add(control);
                else item = target.GetType().GetProperty(child.Name.LocalName)?.GetValue(target, null);
                if (item != null) Apply(item, child);
            }
        }

        public static void Write(SectionReport report, string path)
        {
            new XDocument(ToElement(report, "SectionReport")).Save(path);
        }

        private static XElement ToElement(object source, string name)
        {
            var element = new XElement(name);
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
            if (source is SectionReport report) element.Add(report.Sections.Select(s => ToElement(s, s.GetType().Name)));
            if (source is Section section) element.Add(section.Controls.Select(c => ToElement(c, c.GetType().Name)));
            return element;
        }

        private static bool IsSimple(Type type) => type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Color);
    }
}
