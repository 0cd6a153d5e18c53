using System;
using System.IO;
using System.Xml.Serialization;

namespace Shared.Utils
{
    /// <summary>
    /// Loads and saves objects as XML with XmlSerializer. Failures are logged: Load gives null
    /// (default) and Save gives false.
    /// </summary>
    public static class GenericIO<T>
    {
        public static T Load(string file)
        {
            return Load(file, new Type[0]);
        }

        public static T Load(string file, Type[] extraTypes)
        {
            try
            {
                using (FileStream stream = File.OpenRead(file))
                {
                    return (T)new XmlSerializer(typeof(T), extraTypes).Deserialize(stream);
                }
            }
            catch (Exception e)
            {
                Log.WriteLine("Could not load " + typeof(T).Name + " from file " + file + ": " + e.Message);
                return default(T);
            }
        }

        public static bool Save(T obj, string file)
        {
            return Save(obj, file, new Type[0]);
        }

        /// <summary>
        /// The file's folder is created when it does not exist yet.
        /// </summary>
        public static bool Save(T obj, string file, Type[] extraTypes)
        {
            try
            {
                string folder = Path.GetDirectoryName(Path.GetFullPath(file));
                Directory.CreateDirectory(folder);

                using (StreamWriter writer = new StreamWriter(file))
                {
                    new XmlSerializer(typeof(T), extraTypes).Serialize(writer, obj);
                }
                return true;
            }
            catch (Exception e)
            {
                Log.WriteLine("Could not save " + typeof(T).Name + " to file " + file + ": " + e.Message);
                return false;
            }
        }
    }
}
