/*
 * Presents one entry of a NodeDescriptionPropertiesCollection as a read-only component-model
 * property. The name, category, description, type and value members look the entry up by key on
 * each call, so they reflect the collection's current entry. The component argument passed to
 * GetValue is ignored.
 */
using System;
using System.ComponentModel;

namespace WindowsFormsApplication1.WebTest
{
    internal class DictionaryPropertyDescriptor : PropertyDescriptor
    {
        private readonly string _key;
        private readonly NodeDescriptionPropertiesCollection _collection;

        /// <summary>
        /// The base name is the key prefixed with '#', but Name is overridden to return the entry's
        /// Name.
        /// </summary>
        public DictionaryPropertyDescriptor(NodeDescriptionPropertiesCollection coll, string key) : base("#" + key, null)
        {
                _collection = coll;
                _key = key;
        }


        public override string Category
        {
            get { return _collection[_key].Category; }
        }

        public override bool CanResetValue(object component)
        {
            return true;
        }

        public override Type ComponentType
        {
            // Reports the collection's runtime type as the component type.
            get { return _collection.GetType(); }
        }

        public override string DisplayName
        {
            get { return _collection[_key].Name; }
        }

        public override string Description
        {
            get { return _collection[_key].Description; }
        }

        public override object GetValue(object component)
        {
            return _collection[_key].Value;
        }

        /// <summary>
        /// Edits are refused: IsReadOnly is true, and SetValue and ResetValue leave the entry
        /// unchanged.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override string Name
        {
            get { return _collection[_key].Name; }
        }

        public override Type PropertyType
        {
            get { return _collection[_key].ParameterType; }
        }
        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }

        public override void SetValue(object component, object value)
        {
        }
    }
}
