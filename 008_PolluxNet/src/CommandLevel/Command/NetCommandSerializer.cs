/*
 * Converts NetCommand objects to password-protected zip archives and back, with the formatted
 * command in one entry. serialize writes that entry under a fixed name and returns the archive
 * bytes. deserialize reads entries until it reaches that name, then formats the command from
 * there, so both ends must share the entry name and password. The default constructor gives
 * BinaryFormatter a CommandBinder. The binder admits a type only if it fits the command's shape,
 * and it remembers the types it has admitted for as long as this serializer exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

namespace PolluxNet.CommandLevel.Command
{
    class NetCommandSerializer
    {

         #region  fields

        /// <summary>
        /// Entry name the reader searches for; it must match on both sides.
        /// </summary>
        const String zip_COMMANDSTRING = "COMMAND";
        const String zip_PASSWORD = "ZIP_PASSWORD_PLACEHOLDER";

        private IFormatter serializationFormatter;

#endregion

        #region constructors

        public NetCommandSerializer()
        {
            // A single binder serves every call on this serializer, so the types it learns from
            // one message still count for later messages.
            serializationFormatter = new BinaryFormatter { Binder = new CommandBinder(typeof(NetCommand)) };
        }

        /// <summary>
        /// The given formatter is used as it is, with no binder added.
        /// </summary>
        public NetCommandSerializer(IFormatter formatter)
        {
            serializationFormatter = formatter;
        }
        

        #endregion

        #region methods

        public NetCommand deserialize(byte[] data)
        {
            NetCommand resultCommand = null;

            using (MemoryStream stmDeCompr = new MemoryStream(data))
            {
                using (ZipInputStream inStream = new ZipInputStream(stmDeCompr))
                {
                    // The password has to be set before reading, or the protected entry cannot be
                    // read.
                    inStream.Password = zip_PASSWORD;
                    while (inStream.GetNextEntry().Name != zip_COMMANDSTRING) ;
                    resultCommand = (NetCommand)serializationFormatter.Deserialize(inStream);
                }
            }
            return resultCommand;
        }

        public byte[] serialize(NetCommand command)
        {
            byte[] resultData;
            using (MemoryStream stmCompr = new MemoryStream())
            {
                using (ZipOutputStream zipOutputStream = new ZipOutputStream(stmCompr))
                {
                    zipOutputStream.Password = zip_PASSWORD;
                    // The command is written as the only entry, which is the entry deserialize
                    // looks for.
                    zipOutputStream.PutNextEntry(new ZipEntry(zip_COMMANDSTRING));
                    serializationFormatter.Serialize(zipOutputStream, command);
                    // Finish completes the archive in the buffer before ToArray copies it.
                    zipOutputStream.Finish();
                    resultData = stmCompr.ToArray();
	        }
            }
            return resultData;
        }
        #endregion
    }

    /// <summary>
    /// Lets a formatter build only what a message of the root type can hold: the root and its subclasses, the types
    /// of their serialized fields and the subclasses of those, in lists, dictionaries and arrays. Any other type in
    /// the data (one the sender could not have put there) stops the deserialization.
    /// </summary>
    public class CommandBinder : SerializationBinder
    {
        private readonly Type root;
        /// <summary>
        /// Grows with each bound type and the types of its fields, and is never cleared.
        /// </summary>
        private readonly List<Type> declared = new List<Type>();

        public CommandBinder(Type root)
        {
            this.root = root;
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !allowed(type))
                throw new SerializationException("type not allowed in a message: " + typeName);
            // Declaring the type here makes its field types bindable later in the same stream.
            declare(type);
            return type;
        }

        private bool allowed(Type type)
        {
            if (type.IsArray)
                return allowed(type.GetElementType());
            // Types outside the core library pass only if they are the root or its subclasses, or
            // subclasses of an already declared non-core type.
            if (type.Assembly != typeof(object).Assembly)
                return root.IsAssignableFrom(type) || declared.Any(d => d.Assembly != typeof(object).Assembly && d.IsAssignableFrom(type));
            // Core types pass if they are primitive, string, or were reached as a declared field
            // or argument type.
            if (type.IsPrimitive || type == typeof(string) || declared.Contains(type))
                return true;
            // a dictionary's entries and its default key comparer
            Type generic = type.IsGenericType ? type.GetGenericTypeDefinition() : null;
            // For example, List<int> passes because int is primitive. Dictionary<string,Foo>
            // passes only if Foo is allowed.
            return (generic == typeof(List<>) || generic == typeof(Dictionary<,>) || generic == typeof(KeyValuePair<,>)
                || type.BaseType != null && type.BaseType.IsGenericType && type.BaseType.GetGenericTypeDefinition() == typeof(EqualityComparer<>))
                && type.GetGenericArguments().All(allowed);
        }

        private void declare(Type type)
        {
            // An array such as Foo[][] is reduced to Foo.
            while (type.IsArray)
                type = type.GetElementType();
            // Stops the recursion when a type has a field of its own type.
            if (declared.Contains(type))
                return;
            declared.Add(type);
            // Generic arguments are declared too, so a List<Foo> field makes Foo bindable.
            foreach (Type argument in type.GetGenericArguments())
                declare(argument);
            // the formatter writes a type's fields, unless the type is not serializable or writes its own data
            for (Type t = type; t != null && t.Assembly != typeof(object).Assembly && t.IsSerializable && !typeof(ISerializable).IsAssignableFrom(t); t = t.BaseType)
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!field.IsNotSerialized)
                        declare(field.FieldType);
        }
    }
}
