/*
 * Serves as the base for tree nodes built from web test XML, each of which also describes itself
 * to a property grid. Deserialization runs in a fixed order: ReadXmlAttributes stores every
 * attribute in NodeProperties, then the overridable SetNodeProperties sets the icon and label
 * (possibly from those stored attributes), then the element's remaining markup is consumed.
 * Derived nodes that declare IXmlSerializable either inherit this ReadXml or hide it with their
 * own, which also deserializes child elements through the serializer fields declared here. The
 * ICustomTypeDescriptor members hand a property grid the NodeProperties entries instead of the
 * TreeNode's own properties.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using WindowsFormsApplication1.WebTest;
using WindowsFormsApplication1.WebTest.WebTestXmlNodes;
using WindowsFormsApplication1.WebTest.New;
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Abstract, so only derived node types are created; XmlSerializer builds them with their
    /// parameterless constructor and then calls ReadXml on them.
    /// </summary>
    public abstract class GenericWebTestNode : TreeNode, ICustomTypeDescriptor
    {
        /// <summary>
        /// Copies each attribute of the element at the reader into NodeProperties, keyed and named
        /// by the attribute's name and tagged as an Attribute entry. Because the collection is a
        /// Dictionary, adding a key that is already present throws, so calling this twice on one
        /// node fails, as does adding a later entry that uses an attribute's name. The reader is
        /// left on the last attribute, which is why callers call MoveToContent afterwards.
        /// </summary>
        public void ReadXmlAttributes(XmlReader reader)
        {
            Notification.BeginOperation("Reading XML attributes for " + reader.Name, NodeOperationEventArgs.EventImportance.Debug);
            // proccess the attributes
            if (reader.AttributeCount == 0)
            {
                // With no attributes nothing is added and the reader stays on the element; the
                // operation begun above is still ended before the early return.
                Notification.EndOperation();
                return;
            }
            // MoveToFirstAttribute positions the reader on the first attribute; the do-while then
            // visits each one and ends when MoveToNextAttribute returns false.
            reader.MoveToFirstAttribute();
            do
            {
                NodeProperties.Add(reader.Name, new NodeDescriptionProperties(this)
                {
                    Value = reader.Value,
                    Name = reader.Name,
                    WebTestNodeType = NodeDescriptionProperties.WebTestNodeTypes.Attribute
                });
            } while (reader.MoveToNextAttribute());
            Notification.EndOperation();
        }

        /// <summary>
        /// Default reading for nodes with no children to parse: attributes first, then
        /// SetNodeProperties so overrides can read them, then the element's markup is skipped. It
        /// is not virtual, so a derived ReadXml declared with new runs only when called through the
        /// derived type or through that type's own IXmlSerializable implementation.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            Notification.BeginOperation("Processing " + GetType().Name + " Node", NodeOperationEventArgs.EventImportance.Detailed);
            ReadXmlAttributes(reader);

            SetNodeProperties();

            //move to content
            reader.MoveToContent();
            // MoveToContent has moved the reader back from the attribute to the owning element.
            // IsEmptyElement must be read now, because after Read it describes the next node; for
            // <X a="1"/> it is true and there is no end tag to consume.
            var isEmptyElement = reader.IsEmptyElement;
            //read into ValidationRules
            reader.Read();

            // Only a non-empty element has an end tag, and ReadEndElement requires the next
            // content node to be that end tag, so this default handles elements whose body is
            // empty or only whitespace.
            if (!isEmptyElement)
            {
                reader.ReadEndElement();
            }
            Notification.EndOperation();
        }

        public void WriteXml(XmlWriter writer)
        {
        }

        /// <summary>
        /// Called after the attributes are stored, so overrides may label the node from
        /// NodeProperties; this default gives a folder icon and a placeholder label.
        /// </summary>
        public virtual void SetNodeProperties()
        {
            SelectedImageIndex = (int)WebTestImageList.Folder; //unknown
            ImageIndex = (int)WebTestImageList.Folder;
            Text = "Unknown node type";
        }

        /// <summary>
        /// Backing store for the property grid: GetProperties turns each key into a descriptor, so
        /// replacing the collection through the setter changes what the grid shows on its next
        /// query.
        /// </summary>
        public NodeDescriptionPropertiesCollection NodeProperties { get { return _nodeProperties; } set { _nodeProperties = value; } }
        protected NodeDescriptionPropertiesCollection _nodeProperties = new NodeDescriptionPropertiesCollection();

        /// <summary>
        /// Deserializers for child elements, used by derived ReadXml methods; each reads one
        /// element whose name and namespace match its type's XmlRoot and leaves the reader after
        /// that element. They are instance fields, so every node constructs its own set.
        /// </summary>
        protected readonly XmlSerializer _validationRulesNodeSerializer = new XmlSerializer(typeof(ValidationRulesNode));
        protected readonly XmlSerializer _validationRuleNodeSerializer = new XmlSerializer(typeof(ValidationRuleNode));
        protected readonly XmlSerializer _itemsNodeSerializer = new XmlSerializer(typeof(ItemsNode));
        protected readonly XmlSerializer _requestNodeSerializer = new XmlSerializer(typeof(RequestNode));
        protected readonly XmlSerializer _stringHttpBodyNodeSerializer = new XmlSerializer(typeof(StringHttpBodyNode));
        protected readonly XmlSerializer _extractionRuleNodeSerializer = new XmlSerializer(typeof(ExtractionRuleNode));
        protected readonly XmlSerializer _ruleParametersNodeSerializer = new XmlSerializer(typeof(RuleParametersNode));
        protected readonly XmlSerializer _extractionRulesNodeSerializer = new XmlSerializer(typeof(ExtractionRulesNode));
        protected readonly XmlSerializer _fileUploadParameterNodeSerializer = new XmlSerializer(typeof(FileUploadParameterNode));
        protected readonly XmlSerializer _formPostParameterNodeSerializer = new XmlSerializer(typeof(FormPostParameterNode));
        protected readonly XmlSerializer _queryStringParameterNodeSerializer = new XmlSerializer(typeof(QueryStringParameterNode));
        protected readonly XmlSerializer _requestPluginNodeSerializer = new XmlSerializer(typeof(RequestPluginNode));
        protected readonly XmlSerializer _queryStringParametersNodeSerializer = new XmlSerializer(typeof(QueryStringParametersNode));
        protected readonly XmlSerializer _formPostHttpBodyNodeSerializer = new XmlSerializer(typeof(FormPostHttpBodyNode));
        protected readonly XmlSerializer _requestPluginsNodeSerializer = new XmlSerializer(typeof(RequestPluginsNode));
        protected readonly XmlSerializer _correlationExtractionRulesNodeSerializer = new XmlSerializer(typeof(CorrelationExtractionRulesNode));
        protected readonly XmlSerializer _commentNodeSerializer = new XmlSerializer(typeof(CommentNode));

        
        // For wevtest
        protected readonly XmlSerializer _dependentRequestsNodeSerializer = new XmlSerializer(typeof(WindowsFormsApplication1.WebTest.WebTestXmlNodes.New.DependentRequestsNode));
        /// <summary>
        /// These serializers target types in the New namespaces, such as the HeaderNode and
        /// WebTestPluginNode children read by HeadersNode and WebTestPluginsNode.
        /// </summary>
        protected readonly XmlSerializer _headerNodeSerializer = new XmlSerializer(typeof(WindowsFormsApplication1.WebTest.WebTestXmlNodes.New.HeaderNode));
        protected readonly XmlSerializer _headersNodeSerializer = new XmlSerializer(typeof(WindowsFormsApplication1.WebTest.WebTestXmlNodes.New.HeadersNode));
        protected readonly XmlSerializer _includedWebTestNodeSerializer = new XmlSerializer(typeof(WindowsFormsApplication1.WebTest.WebTestXmlNodes.New.IncludedWebTestNode));
        protected readonly XmlSerializer _transactionTimerNodeSerializer = new XmlSerializer(typeof(WindowsFormsApplication1.WebTest.WebTestXmlNodes.New.TransactionTimerNode));
        protected readonly XmlSerializer _webTestPluginNodeSerializer = new XmlSerializer(typeof(WindowsFormsApplication1.WebTest.New.WebTestPluginNode));
        protected readonly XmlSerializer _contextParameterNodeSerializer = new XmlSerializer(typeof(WindowsFormsApplication1.WebTest.New.ContextParameterNode));
        protected readonly XmlSerializer _dataSourceTableNodeSerializer = new XmlSerializer(typeof(WindowsFormsApplication1.WebTest.New.DataSourceTableNode));
        protected readonly XmlSerializer _tablesNodeSerializer = new XmlSerializer(typeof(WindowsFormsApplication1.WebTest.New.TablesNode));
        protected readonly XmlSerializer _dataSourceNodeSerializer = new XmlSerializer(typeof(WindowsFormsApplication1.WebTest.New.DataSourceNode));
        protected readonly XmlSerializer _contextParametersNodeSerializer = new XmlSerializer(typeof(WindowsFormsApplication1.WebTest.New.ContextParametersNode));
        protected readonly XmlSerializer _webTestPluginsNodeSerializer = new XmlSerializer(typeof(WindowsFormsApplication1.WebTest.New.WebTestPluginsNode));
        protected readonly XmlSerializer _dataSourcesNodeSerializer = new XmlSerializer(typeof(WindowsFormsApplication1.WebTest.New.DataSourcesNode));
        

        /// <summary>
        /// The same namespace URI the derived nodes use in their XmlRoot attributes; child elements
        /// must carry it for the serializers above to accept them.
        /// </summary>
        protected const string XmlNamespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006";

        #region ICustomTypeDescriptor interface definitions

        /// <summary>
        /// Passing true as noCustomTypeDesc makes TypeDescriptor ignore this ICustomTypeDescriptor
        /// implementation, so these delegating members return default metadata instead of calling
        /// back into this object without end.
        /// </summary>
        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public AttributeCollection GetAttributes()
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

        /// <summary>
        /// The attribute filter is ignored: the grid always gets the same NodeProperties-based list
        /// as the parameterless overload.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return GetProperties();
        }

        /// <summary>
        /// Every descriptor reports this node itself as the owner of its value.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        /// <summary>
        /// Add the node properties to the property descriptor collection
        /// </summary>
        public PropertyDescriptorCollection GetProperties()
        {
            // A fresh collection is built on each call, one descriptor per key, so entries added
            // after ReadXml appear the next time the grid asks; an empty NodeProperties yields an
            // empty list.
            var pdc = new PropertyDescriptorCollection(null);
            DictionaryPropertyDescriptor pd;
            foreach (var property in NodeProperties.Keys)
            {
                pd = new DictionaryPropertyDescriptor(NodeProperties, property);
                pdc.Add(pd);
            }
            return pdc;
        }
        #endregion
    }
}
