/*
 * Dictionary of a node's described values keyed by name, with read-only views that filter the
 * entries by their WebTestNodeType. Each view reruns its query over Values on every access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.WebTest.WebTestXmlNodes;

namespace WindowsFormsApplication1.WebTest
{
    public class NodeDescriptionPropertiesCollection : Dictionary<string, NodeDescriptionProperties>
    {
        /// <summary>
        /// Single throws InvalidOperationException when there is no Content entry or more than one,
        /// so check HasContent first.
        /// </summary>
        public NodeDescriptionProperties Content
        {
            get
            {
                var colCollection = from collection in Values
                                    where
                                        collection.WebTestNodeType == NodeDescriptionProperties.WebTestNodeTypes.Content
                                    select collection;
                return colCollection.Single();
            }
        }
        /// <summary>
        /// True only for exactly one Content entry; zero or two entries both give false.
        /// </summary>
        public bool HasContent
        {
            get
            {
                var colCollection = from collection in Values
                                    where
                                        collection.WebTestNodeType == NodeDescriptionProperties.WebTestNodeTypes.Content
                                    select collection;
                return colCollection.Count() == 1;
            }
        }

        /// <summary>
        /// Returns a new dictionary keyed by each entry's Name, not by its key in this collection;
        /// two Attribute entries with the same Name make ToDictionary throw. Adding to the result
        /// does not change this collection.
        /// </summary>
        public Dictionary<string, NodeDescriptionProperties> Attributes
        {
            get
            {
                var colCollection = from collection in Values
                                    where
                                        collection.WebTestNodeType == NodeDescriptionProperties.WebTestNodeTypes.Attribute
                                    select collection;
                return colCollection.ToDictionary(key => key.Name);
            }
        }

        /// <summary>
        /// Same rule as Attributes, applied to Parameter entries; with none, the result is an empty
        /// dictionary instead of null.
        /// </summary>
        public Dictionary<string, NodeDescriptionProperties> Parameters
        {
            get
            {
                var colCollection = from collection in Values
                                    where
                                        collection.WebTestNodeType == NodeDescriptionProperties.WebTestNodeTypes.Parameter
                                    select collection;
                return colCollection.ToDictionary(key => key.Name);
            }
        }
    }
}
