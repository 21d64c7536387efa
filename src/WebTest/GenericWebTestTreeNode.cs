/*
 * Builds a WinForms tree from a web test XML document, one tree node per XML node, and shows each
 * node's collected values in a property grid through ICustomTypeDescriptor. The constructor calls
 * LoadWebTestTree, which fills NodeProperties from a text node's content or an element's
 * attributes. SetNodeIcon then reads those entries to pick the image and label, and the method
 * recurses into the child XML nodes. GetProperties turns the dictionary into descriptors, while
 * most other descriptor members fall back to TypeDescriptor's default handling.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;

namespace WindowsFormsApplication1.WebTest
{
    public class GenericWebTestTreeNode : TreeNode, ICustomTypeDescriptor
    {
        /// <summary>
        /// Holds attribute names and values, plus a "Content" entry for text nodes. Add throws on a
        /// repeated key, so each key is written once per node.
        /// </summary>
        public Dictionary <string, string> NodeProperties = new Dictionary<string, string>();

        public GenericWebTestTreeNode(XmlNode webTestNode)
        {
            LoadWebTestTree(webTestNode);
        }

        public void LoadWebTestTree(XmlNode xmlNode)
        {
            // A text node's inner text must be base64 of UTF-16 bytes, for example "QQA=" gives
            // bytes 0x41 0x00, which decode to "A". Any other text makes FromBase64String throw
            // FormatException, and because children are built inside the parent's constructor,
            // that stops the whole tree.
            if (xmlNode.NodeType == XmlNodeType.Text)
            {
                 byte[] base64Data = Convert.FromBase64String(xmlNode.InnerText);
                 string decodedData = Encoding.Unicode.GetString(base64Data);
                 NodeProperties.Add("Content", decodedData);
            }

            // Text nodes have null Attributes, so they skip this step and keep only "Content".
            // Attribute names within a well-formed element are distinct, so Add does not hit a
            // duplicate here.
            if (xmlNode.Attributes != null)
            {
                foreach (XmlAttribute xmlAttribute in xmlNode.Attributes)
                {
                    NodeProperties.Add(xmlAttribute.Name, xmlAttribute.Value);
                }
            }

            // Must run after the dictionary is filled, because several cases index NodeProperties
            // directly. A Request without a Url attribute, for instance, throws
            // KeyNotFoundException.
            SetNodeIcon(xmlNode);
            SetNodeText(xmlNode);
            

            // Recurses depth-first; every child XML node, including text nodes, becomes its own
            // tree node under this one.
            foreach (XmlNode childXmlNode in xmlNode.ChildNodes)
            {
                GenericWebTestTreeNode treeNode = new GenericWebTestTreeNode(childXmlNode);

                this.Nodes.Add(treeNode);
            }
        }

        private void SetNodeIcon(XmlNode xmlNode)
        {
            
            // Picks icon and label by element name. SelectedImageIndex is set equal to ImageIndex
            // so the icon stays the same when the node is selected. Container elements use the
            // Folder image.
            switch (xmlNode.Name)
            {
                case "WebTest":

                    this.SelectedImageIndex = 0;
                    this.ImageIndex = 0;
                    // Requires a Name attribute on the WebTest element.
                    this.Text = NodeProperties["Name"];
                    
                    break;

                case "Request":

                    this.SelectedImageIndex = (int)WebTestImageList.LowLevelRequest;
                    this.ImageIndex = (int)WebTestImageList.LowLevelRequest;
                    this.Text = NodeProperties["Url"]; 

                    break;

                case "StringHttpBody":

                    this.SelectedImageIndex = 2;
                    this.ImageIndex = 2;
                    this.Text = "String Body"; 

                    break;

                case "QueryStringParameter":

                    this.SelectedImageIndex = 6;
                    this.ImageIndex = 6;
                    // Label joins two attributes, e.g. Name "id" and Value "5" give "id=5". Both
                    // attributes must exist.
                    this.Text = NodeProperties["Name"] + "=" + NodeProperties["Value"];

                    break;

                case "FormPostParameter":

                    this.SelectedImageIndex = 5;
                    this.ImageIndex = 5;
                    this.Text = NodeProperties["Name"] + "=" + NodeProperties["Value"];

                    break;

                case "FileUploadParameter":

                    this.SelectedImageIndex = 5;
                    this.ImageIndex = 5;
                    // With Name "f" and FileName "a.txt", the label reads "File Upload Parameter
                    // (Name:f, FileName:a.txt)".
                    this.Text = "File Upload Parameter (Name:" + NodeProperties["Name"] + ", FileName:" + NodeProperties["FileName"] + ")";

                    break;

                case "ExtractionRules":

                    this.SelectedImageIndex = (int)WebTestImageList.Folder;
                    this.ImageIndex = (int)WebTestImageList.Folder;
                    this.Text = "Extraction Rules";

                    break;

                case "ExtractionRule":

                    this.SelectedImageIndex = 3;
                    this.ImageIndex = 3;
                    this.Text = "Extraction Rule"; 

                    break;

                case "CorrelationExtractionRules":

                    this.SelectedImageIndex = (int)WebTestImageList.Folder;
                    this.ImageIndex = (int)WebTestImageList.Folder;
                    this.Text = "CorrelationExtractionRules";

                    break;

                case "QueryStringParameters":

                    this.SelectedImageIndex = (int)WebTestImageList.Folder;
                    this.ImageIndex = (int)WebTestImageList.Folder;
                    this.Text = "Query String Parameters";

                    break;

                case "RequestPlugins":

                    this.SelectedImageIndex = (int)WebTestImageList.Folder;
                    this.ImageIndex = (int)WebTestImageList.Folder;
                    this.Text = "Request Plugins";

                    break;

                case "FormPostHttpBody":

                    this.SelectedImageIndex = (int)WebTestImageList.Folder;
                    this.ImageIndex = (int)WebTestImageList.Folder;
                    this.Text = "Form Post Http Body";

                    break;

                case "ValidationRules":

                    this.SelectedImageIndex = (int)WebTestImageList.Folder;
                    this.ImageIndex = (int)WebTestImageList.Folder;
                    this.Text = "Validation Rules";

                    break;

                case "Items":

                    this.SelectedImageIndex = (int)WebTestImageList.Folder;
                    this.ImageIndex = (int)WebTestImageList.Folder;
                    this.Text = "Requests";

                    break;

                case "ValidationRule":

                    this.SelectedImageIndex = 8;
                    this.ImageIndex = 8;
                    this.Text = "Validation Rule";

                    break;

                case "RequestPlugin":

                    this.SelectedImageIndex = 7;
                    this.ImageIndex = 7;
                    this.Text = "Request Plugin";

                    break;

                default:

                    // Unlisted names fall through to here and show the raw XML name, so a text
                    // child appears as "#text".
                    this.SelectedImageIndex = (int)WebTestImageList.Folder;
                    this.ImageIndex = (int)WebTestImageList.Folder;
                    this.Text = xmlNode.Name;

                    break;

            }
        }

        private void SetNodeText(XmlNode xmlNode)
        {
        }

        public string GetClassName()
        {
            // Passing true skips this type's own custom descriptor, so TypeDescriptor does not
            // call back into these methods and loop.
            return TypeDescriptor.GetClassName(this, true);


        }

        public System.ComponentModel.AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
 	        return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The attribute filter is ignored, so filtered and unfiltered requests return the same
            // set.
            return GetProperties();
        }

        public Object GetPropertyOwner(System.ComponentModel.PropertyDescriptor pd)
        {
            // Every descriptor reports this tree node as its owner.
            return this;
        }

        /// <summary>
        /// Builds one descriptor per dictionary key, so grid entries follow the dictionary's
        /// enumeration order. Each key's value is handed on as a one-entry collection.
        /// </summary>
        public PropertyDescriptorCollection GetProperties()
        {
            // A null array starts an empty collection, so a node with no dictionary entries shows
            // no properties.
            PropertyDescriptorCollection pdc = new PropertyDescriptorCollection(null);

            foreach (string attributeName in NodeProperties.Keys)
            {
                var property = new WebTestXmlNodes.NodeDescriptionProperties(null) { Name = attributeName, Value = NodeProperties[attributeName] };
                // The descriptor's one-entry collection is keyed by the same name it is given,
                // which lets the descriptor look up its own entry.
                DictionaryPropertyDescriptor dictionaryPropertyDescriptor = new DictionaryPropertyDescriptor(new NodeDescriptionPropertiesCollection { { attributeName, property } }, attributeName);

                pdc.Add(dictionaryPropertyDescriptor);
            }

            return pdc;
        }
    }
}
