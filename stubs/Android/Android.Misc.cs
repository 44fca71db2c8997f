// Stand-in for Android (Mono.Android): the small namespaces Runtime, OS, Content, Text and Util,
// with only the types and members the app calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer,
        TransferLocalRef,
        TransferGlobalRef
    }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }
}

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public Res.Resources Resources
        {
            get { return Res.Resources.App; }
        }
    }

    public class Intent : Java.Lang.Object
    {
        readonly Dictionary<string, long> _extras = new Dictionary<string, long>();

        internal Type Target { get; }

        public Intent(Context packageContext, Type type)
        {
            Target = type;
        }

        public Intent PutExtra(string name, long value)
        {
            _extras[name] = value;
            return this;
        }

        public long GetLongExtra(string name, long defaultValue)
        {
            return _extras.TryGetValue(name, out var value) ? value : defaultValue;
        }
    }
}

namespace Android.Content.Res
{
    /// <summary>
    /// Reads the app's Resources/values/*.xml, copied beside its assembly.
    /// </summary>
    public class Resources : Java.Lang.Object
    {
        internal static Resources App;
        readonly Dictionary<string, XElement> _values;

        internal Resources(string folder)
        {
            _values = Directory.GetFiles(Path.Combine(folder, "values"), "*.xml")
                .SelectMany(f => XDocument.Load(f).Root.Elements())
                .ToDictionary(e => e.Name.LocalName + "/" + (string)e.Attribute("name"));
        }

        public string GetString(int id)
        {
            // An unknown id throws KeyNotFoundException here, not Android's
            // Resources.NotFoundException.
            return GetString(Util.AppResource.Name("String", id));
        }

        public string[] GetStringArray(int id)
        {
            return GetStringArray(Util.AppResource.Name("Array", id));
        }

        public Graphics.Color GetColor(int id)
        {
            return Graphics.Color.ParseColor(_values["color/" + Util.AppResource.Name("Color", id)].Value);
        }

        internal string GetString(string name)
        {
            // The text comes back as written, so escapes such as \n or \' stay as typed, whereas
            // Android's resource compiler resolves them.
            return _values["string/" + name].Value;
        }

        internal string[] GetStringArray(string name)
        {
            return _values["string-array/" + name].Elements("item").Select(i => i.Value).ToArray();
        }
    }
}

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs
    {
    }
}

namespace Android.Util
{
    /// <summary>
    /// The app's generated Resource class, read by reflection: names to ids and back.
    /// </summary>
    public static class AppResource
    {
        static Type _resource;

        public static void Use(Assembly app)
        {
            _resource = app.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            Names.Clear();
        }

        public static int Id(string type, string name)
        {
            var field = _resource.GetNestedType(type).GetField(name);
            if (field == null)
                throw new InvalidOperationException($"Resource.{type}.{name} is missing");
            return (int)field.GetValue(null);
        }

        static readonly Dictionary<string, Dictionary<int, string>> Names = new Dictionary<string, Dictionary<int, string>>();

        public static string Name(string type, int id)
        {
            if (!Names.TryGetValue(type, out var names))
                Names[type] = names = _resource.GetNestedType(type).GetFields().GroupBy(f => (int)f.GetValue(null)).ToDictionary(g => g.Key, g => g.First().Name);
            return names.TryGetValue(id, out var name) ? name : null;
        }
    }
}
