/*
 * Tree node types for parts of a web test file, each filled from XML through
 * IXmlSerializable.ReadXml and shown with a fixed icon from the form's image list. The readers
 * share one sequence: open a nested Notification operation, read attributes, set icon and text,
 * and note whether the element is self-closing. They then step past the start tag, consume the
 * children, consume the end tag when there is one, and close the operation, which keeps the
 * progress log indented by nesting. StringHttpBodyNode decodes its base64 text into a Content
 * property, and the rule and plugin nodes merge rule parameters into their property sets.
 * ItemsNode turns its children into child tree nodes in document order.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace WindowsFormsApplication1.WebTest.WebTestXmlNodes
{
    /// <summary>
    /// StringHttpBody
    /// </summary>
    [XmlRoot("StringHttpBody", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class StringHttpBodyNode : GenericWebTestNode, IXmlSerializable
    {
        /// <summary>
        /// Byte count per ReadContentAsBase64 call; it bounds only the buffer, not the body size,
        /// since chunks are appended to a growing stream.
        /// </summary>
        private const int Base64ReadChunkLength = 255;

        /// <summary>
        /// Sets the StringHttpBody
        /// node's properties based on hard coded values and parsed XML properties.
        /// </summary>
        public override void SetNodeProperties()
        {
            // Index 2 is the image keyed "StringBody.png".
            SelectedImageIndex = 2;
            ImageIndex = 2;
            Text = "String Body";
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        #region IXmlSerializable Members

        /// <summary>
        /// Read values from XML and return a StringHttpBodyNode.
        /// </summary>
        /// <param name="reader">The XML that will be read.</param>
        public void ReadXml(XmlReader reader)
        {
            Notification.BeginOperation("Processing StringHttpBody Node", NodeOperationEventArgs.EventImportance.Detailed);

            // Attributes are read first, while the reader is still on the start tag; only then
            // does SetNodeProperties fix the icon and text.
            ReadXmlAttributes(reader);
            SetNodeProperties();

            reader.MoveToContent();
            // Read before Read() moves the reader off the start tag; a self-closing body has no
            // end tag to consume at the end.
            bool isEmpty = reader.IsEmptyElement; // (1)
            reader.Read(); // (2)

            byte[] buffer = new Byte[Base64ReadChunkLength];
            int count;
            var stringBodyStream = new MemoryStream();
            var stringBodyWriter = new BinaryWriter(stringBodyStream);
            // ReadContentAsBase64 decodes the element's text into the buffer and returns 0 once
            // the text is used up, leaving the reader on the end tag. For example, a 600-byte body
            // arrives as 255, 255 and 90 bytes.
            while ((count = reader.ReadContentAsBase64(buffer, 0, buffer.Length)) > 0)
            {
                stringBodyWriter.Write(buffer, 0, count);
            }

            // Decoded as UTF-16 little-endian over all the bytes at once. Decoding each 255-byte
            // chunk alone would split the two-byte character that straddles each odd chunk
            // boundary.
            string data = Encoding.Unicode.GetString(stringBodyStream.ToArray());                    
            var stringBodyProperty = new NodeDescriptionProperties(this)
                                         {
                                             Name = "Content",
                                             Value = data,
                                             WebTestNodeType = NodeDescriptionProperties.WebTestNodeTypes.Content
                                         };
            _nodeProperties.Add(stringBodyProperty.Name, stringBodyProperty);
                         
            if (!isEmpty)
            {
                // The base64 loop left the reader on the closing tag, so this consumes it.
                reader.ReadEndElement(); // End of StringBody
            }
            // Pairs with the BeginOperation above, so the log's nesting depth returns to its
            // previous value.
            Notification.EndOperation();
        }
        #endregion
    }

    /// <summary>
    /// RequestPlugin
    /// </summary>
    [XmlRoot("RequestPlugin", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class RequestPluginNode : GenericWebTestNode, IXmlSerializable
    {
        private RuleParametersNode _ruleParameters;

        /// <summary>
        /// Sets the RequestPlugin
        /// node's properties based on hard coded values and parsed XML properties.
        /// </summary>
        public override void SetNodeProperties()
        {
            // Index 7 is the image keyed "request plugin.png".
            SelectedImageIndex = 7;
            ImageIndex = 7;
            Text = "Request Plugin";
        }


        public XmlSchema GetSchema()
        {
            return null;
        }

        #region IXmlSerializable Members

        /// <summary>
        /// Read values from XML and return a RequestPluginNode.
        /// </summary>
        /// <param name="reader">The XML that will be read.</param>
        public void ReadXml(XmlReader reader)
        {
            Notification.BeginOperation("Processing RequestPlugin", NodeOperationEventArgs.EventImportance.Detailed);

            ReadXmlAttributes(reader);
            SetNodeProperties();

            reader.MoveToContent();
            bool isEmpty = reader.IsEmptyElement;
            // After this Read the reader sits on the first child, or past the whole element when
            // it was self-closing.
            reader.Read();

            // Assumes the first child is RuleParameters; no element name is checked before
            // deserializing. A self-closing plugin has no child to read.
            var ruleParameters = isEmpty ? null : (RuleParametersNode)_ruleParametersNodeSerializer.Deserialize(reader);
            if (ruleParameters != null)
            {
                foreach (var s in ruleParameters.NodeProperties.Keys)
                {
                    _nodeProperties.Add(s, ruleParameters.NodeProperties[s]);
                }
            }
            // Stays null for a self-closing plugin, which then contributes no rule parameters.
            _ruleParameters = ruleParameters;
          
            // Skips whitespace after the parameters so ReadEndElement lands on the plugin's
            // closing tag.
            reader.MoveToContent();
            if (!isEmpty)
            {
                reader.ReadEndElement();
            }

            Notification.EndOperation();
        }
        #endregion
    }

    /// <summary>
    /// FormPostparameters
    /// </summary>
    [XmlRoot("FormPostParameter", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class FormPostParameterNode : GenericWebTestNode, IXmlSerializable
    {
        /// <summary>
        /// Sets the FormPostParameter
        /// node's properties based on hard coded values and parsed XML properties.
        /// </summary>
        public override void SetNodeProperties()
        {
            // Index 5 is the image keyed "form post parameter.png".
            SelectedImageIndex = 5;
            ImageIndex = 5;
            Text = "Form Post Parameter";
        }

        public XmlSchema GetSchema()
        {
            return null;
        }
    }

    /// <summary>
    /// ExtractionRule
    /// </summary>
    [XmlRoot("ExtractionRule", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class ExtractionRuleNode : GenericWebTestNode, IXmlSerializable
    {
        private RuleParametersNode _ruleParameters;

        /// <summary>
        /// Sets the ExtractionRule
        /// node's properties based on hard coded values and parsed XML properties.
        /// </summary>
        public override void SetNodeProperties()
        {
            // Index 3 is the image keyed "extraction rule.png".
            SelectedImageIndex = 3;
            ImageIndex = 3;
            Text = "Extraction Rule";
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        #region IXmlSerializable Members

        /// <summary>
        /// Read values from XML and return a ExtractionRuleNode.
        /// </summary>
        /// <param name="reader">The XML that will be read.</param>
        public void ReadXml(XmlReader reader)
        {
            Notification.BeginOperation("Processing ExtractionRuleNode", NodeOperationEventArgs.EventImportance.Detailed);

            ReadXmlAttributes(reader);
            SetNodeProperties();

            reader.MoveToContent();
            // Same start-tag handling as the other readers: a self-closing rule skips both the
            // loop and ReadEndElement.
            bool isEmpty = reader.IsEmptyElement; // (1)
            reader.Read(); // (2)   

            reader.MoveToContent();
            bool unknownElementFound = false;
            while (!isEmpty && reader.NodeType != XmlNodeType.EndElement)
            {
                switch (reader.Name)
                {
                    case "RuleParameters":
                        {
                            // Parse Rule parameters
                            var ruleParameters =
                                (RuleParametersNode)_ruleParametersNodeSerializer.Deserialize(reader);
                            
                            // Each parameter becomes a property of this rule node; with several
                            // RuleParameters children, all accumulate while _ruleParameters keeps
                            // the last.
                            foreach (var s in ruleParameters.NodeProperties.Keys)
                            {
                                _nodeProperties.Add(s, ruleParameters.NodeProperties[s]);
                            }

                            _ruleParameters = ruleParameters;
                            break;
                        }
                    default:
                        {
                            Notification.DebugMessage("Unknown tag: " + reader.Name);
                            unknownElementFound = true;
                            break;
                        }
                }

                // Moves past whitespace so the NodeType test sees either the next child or the
                // rule's end tag.
                reader.MoveToContent();
                if (unknownElementFound)
                {
                    break; // Out of the while loop
                }
            }
            if (!isEmpty)
            {
                reader.ReadEndElement();
            }

            Notification.EndOperation();
        }
        #endregion
    }

    /// <summary>
    /// Container node for the request list: its children become tree nodes below it rather than
    /// properties.
    /// </summary>
    [XmlRoot("Items", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class ItemsNode : GenericWebTestNode, IXmlSerializable
    {
        public override void SetNodeProperties()
        {
            // Shares index 0, the "webtest.png" image, with the web test root; no Text is set
            // here.
            SelectedImageIndex = 0;
            ImageIndex = 0;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        #region IXmlSerializable Members

        public void ReadXml(XmlReader reader)
        {
            Notification.BeginOperation("Processing Request Collection Node - <Items>", NodeOperationEventArgs.EventImportance.Detailed);

            ReadXmlAttributes(reader);
            SetNodeProperties();

            reader.MoveToContent();
            bool isEmpty = reader.IsEmptyElement; // (1)
            reader.Read(); // (2)   

            reader.MoveToContent();
            bool unknownElementFound = false;
            while (!isEmpty && reader.NodeType != XmlNodeType.EndElement)
            {
                // Each recognized child goes to its own serializer, which reads the whole child
                // element, and the result is appended, so tree order follows file order. For
                // example, Request, Comment, Request gives three children in that order.
                switch (reader.Name)
                {
                    case "Request":
                        {
                            var requestNode = (RequestNode)_requestNodeSerializer.Deserialize(reader);
                            Nodes.Add(requestNode);
                            break;
                        }
                    case "TransactionTimer":
                        {
                            var transactionTimerNode = (New.TransactionTimerNode)_transactionTimerNodeSerializer.Deserialize(reader);
                            Nodes.Add(transactionTimerNode);
                            break;
                        }
                    case "IncludedWebTest":
                        {
                            var includedWebTest =
                                (New.IncludedWebTestNode)_includedWebTestNodeSerializer.Deserialize(reader);
                            Nodes.Add(includedWebTest);
                            break;
                        }
                    case "Comment":
                        {
                            var commentNode = (CommentNode)_commentNodeSerializer.Deserialize(reader);
                            Nodes.Add(commentNode);
                            break;
                        }
                    default:
                        {
                            // An unrecognized child is logged through Notification, which indents
                            // it by the current depth, and ends the walk over the children.
                            Notification.DebugMessage("Unknown tag: " + reader.Name);
                            unknownElementFound = true;
                            break;
                        }
                }

                reader.MoveToContent();
                if (unknownElementFound)
                {
                    break;
                }
            }

            if (!isEmpty)
            {
                reader.ReadEndElement();
            }

            // Closes the operation opened at the top, after all child readers have closed their
            // own nested ones.
            Notification.EndOperation();            
        }
        #endregion
    }
}
