/*
 * Describes one displayable property of a web test node: its XML origin, category, type, name,
 * value, visibility, editability, weight and owning node.
 */
using System;
using System.Xml;

namespace WindowsFormsApplication1.WebTest.WebTestXmlNodes
{
    public class NodeDescriptionProperties
    {
        public enum WebTestNodeTypes
        {
            Attribute,
            Content,
            Parameter
        }

        public string TagName;
        public string Category;
        public Type ParameterType;
        public string Name;
        public string Value;
        public bool Visible;
        public bool Readonly;
        public string Description;
        public XmlNodeType OriginalXmlNodeType;
        public WebTestNodeTypes WebTestNodeType;
        public int Weight;
        public GenericWebTestNode ParentNode;

        /// <summary>
        /// Fields that are never read from XML keep recognizable placeholders such as UnknownName,
        /// and the type defaults to string. Weight stays 0, OriginalXmlNodeType stays None and
        /// WebTestNodeType stays Attribute, their zero defaults.
        /// </summary>
        public NodeDescriptionProperties(GenericWebTestNode parentNode)
        {
            ParentNode = parentNode;
            TagName = "UnknownTag";
            Category = "UnknownCategory";
            ParameterType = typeof(string);
            Name = "UnknownName";
            Value = "UnknownValue";
            Visible = true;
            Readonly = false;
            Description = String.Empty;
        }
    }
}
