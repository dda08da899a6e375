using System;
using System.IO;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace TelleFen.ElementUtils.PersistanceUtils
{
    /// <summary>
    /// Keeps a value of T on an element, as XML in one string field of an extensible storage schema.
    /// </summary>
    public class GeneralElementSchema<T> where T : class
    {
        private readonly Guid _guid;
        private readonly string _name;
        private readonly string _description;
        private readonly string _fieldName;
        private readonly XmlSerializer _serializer = new XmlSerializer(typeof(T));

        public GeneralElementSchema(Guid guid, string name, string description, string fieldName)
        {
            _guid = guid;
            _name = name;
            _description = description;
            _fieldName = fieldName;
        }

        private Schema GetSchema()
        {
            var schema = Schema.Lookup(_guid);
            if (schema != null) return schema;
            var builder = new SchemaBuilder(_guid);
            builder.SetSchemaName(_name);
            builder.SetDocumentation(_description);
            builder.AddSimpleField(_fieldName, typeof(string));
            return builder.Finish();
        }

        /// <summary>Null when nothing was saved on the element.</summary>
        public T GetInfo(Element element)
        {
            var entity = element.GetEntity(GetSchema());
            var xml = entity.IsValid() ? entity.Get<string>(_fieldName) : null;
            if (string.IsNullOrEmpty(xml)) return null;
            using (var reader = new StringReader(xml))
            {
                return (T)_serializer.Deserialize(reader);
            }
        }

        public void SaveInfo(Element element, T value)
        {
            var entity = new Entity(GetSchema());
            using (var writer = new StringWriter())
            {
                _serializer.Serialize(writer, value);
                entity.Set(_fieldName, writer.ToString());
            }
            element.SetEntity(entity);
        }
    }
}
