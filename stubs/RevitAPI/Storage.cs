// Stand-in for the host program's API (Revit, RevitAPI.dll): extensible storage, entities kept on
// the elements of the stand-in Document.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        internal readonly Dictionary<Guid, Entity> Entities = new Dictionary<Guid, Entity>();

        public Entity GetEntity(Schema schema) => Entities.TryGetValue(schema.GUID, out var e) ? e : new Entity();
        public void SetEntity(Entity entity) => Entities[entity.Schema.GUID] = entity;
    }
}

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public class Schema
    {
        private static readonly Dictionary<Guid, Schema> Schemas = new Dictionary<Guid, Schema>();

        internal Schema(Guid guid) { GUID = guid; }

        public Guid GUID { get; }
        internal readonly List<string> Fields = new List<string>();

        public static Schema Lookup(Guid guid)
        {
            lock (Schemas) return Schemas.TryGetValue(guid, out var s) ? s : null;
        }

        internal static Schema Register(Schema schema)
        {
            lock (Schemas)
            {
                if (Schemas.ContainsKey(schema.GUID)) throw new InvalidOperationException("A schema with this GUID already exists.");
                return Schemas[schema.GUID] = schema;
            }
        }
    }

    public class SchemaBuilder
    {
        private readonly Schema _schema;

        public SchemaBuilder(Guid guid) { _schema = new Schema(guid); }

        public SchemaBuilder SetSchemaName(string name) => this;
        public SchemaBuilder SetDocumentation(string documentation) => this;

        public FieldBuilder AddSimpleField(string fieldName, Type fieldType)
        {
            _schema.Fields.Add(fieldName);
            return new FieldBuilder();
        }

        public Schema Finish() => Schema.Register(_schema);
    }

    public class FieldBuilder
    {
    }

    public class Entity
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public Entity() { }
        public Entity(Schema schema) { Schema = schema; }

        public Schema Schema { get; }
        public bool IsValid() => Schema != null;

        public FieldType Get<FieldType>(string fieldName) =>
            _values.TryGetValue(CheckField(fieldName), out var v) ? (FieldType)v : default;

        public void Set<FieldType>(string fieldName, FieldType value) => _values[CheckField(fieldName)] = value;

        private string CheckField(string fieldName)
        {
            if (Schema == null || !Schema.Fields.Contains(fieldName)) throw new ArgumentException("No such field: " + fieldName);
            return fieldName;
        }
    }
}
