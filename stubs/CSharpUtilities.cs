// Part of the stand-in for the host application that loads this plug-in: the host's C# utility
// library (resources and icons, extended enums, delegate calls, event args, file helpers), the
// viewport client and the two shading delegate types.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Xml;

namespace CSharpUtilities
{
    /// <summary>An icon kept as its file bytes; Icon is made on demand.</summary>
    public class MultiIcon
    {
        private readonly byte[] mData;

        public MultiIcon(string name, byte[] data)
        {
            Name = name;
            mData = data;
        }

        public string Name { get; private set; }

        public Icon ToIcon()
        {
            return new Icon(new MemoryStream(mData));
        }
    }

    /// <summary>
    /// A resource manager for a type's string table that also serves the icons embedded beside it
    /// (manifest resources named "*.KEY.ico").
    /// </summary>
    public class ExtendedResourceManager : ResourceManager
    {
        private readonly Assembly mAssembly;

        public ExtendedResourceManager(Type type) : base(type)
        {
            mAssembly = type.Assembly;
        }

        public MultiIcon GetMultiIcon(string key)
        {
            string resource = mAssembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith("." + key + ".ico"));
            if (null == resource)
                return null;
            using (Stream stream = mAssembly.GetManifestResourceStream(resource))
            using (MemoryStream copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return new MultiIcon(key, copy.ToArray());
            }
        }

        public Icon GetIcon(string key)
        {
            MultiIcon icon = GetMultiIcon(key);
            return null == icon ? null : icon.ToIcon();
        }

        public Image GetImage(string key)
        {
            Icon icon = GetIcon(key);
            return null == icon ? null : icon.ToBitmap();
        }
    }

    /// <summary>The underlying value of an extended enum, whatever its types.</summary>
    public interface IExtendedEnum
    {
        object UnderlyingObject { get; }
    }

    /// <summary>An enum whose members carry a value; members compare by that value.</summary>
    public abstract class ExtendedEnum<TEnum, TValue> : IExtendedEnum where TEnum : ExtendedEnum<TEnum, TValue>
    {
        private static readonly List<ExtendedEnum<TEnum, TValue>> sValues = new List<ExtendedEnum<TEnum, TValue>>();

        protected ExtendedEnum(TValue value)
        {
            UnderlyingValue = value;
            sValues.Add(this);
        }

        public TValue UnderlyingValue { get; private set; }

        public object UnderlyingObject { get { return UnderlyingValue; } }

        public static explicit operator TValue(ExtendedEnum<TEnum, TValue> value)
        {
            return value.UnderlyingValue;
        }

        public static ExtendedEnum<TEnum, TValue>[] Values
        {
            get
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TEnum).TypeHandle);
                return sValues.ToArray();
            }
        }

        /// <summary>The member holding an equal value, null when none does.</summary>
        protected static ExtendedEnum<TEnum, TValue> GetExtendedEnum(TValue value)
        {
            return sValues.FirstOrDefault(e => Equals(e.UnderlyingValue, value));
        }

        public override bool Equals(object obj)
        {
            IExtendedEnum other = obj as IExtendedEnum;
            return Equals(UnderlyingValue, null != other ? other.UnderlyingObject : obj);
        }

        public override int GetHashCode()
        {
            return null == UnderlyingValue ? 0 : UnderlyingValue.GetHashCode();
        }

        public override string ToString()
        {
            return Convert.ToString(UnderlyingValue);
        }
    }

    public static class DelegateCaller
    {
        /// <summary>Calls the delegate when there is one.</summary>
        public static void Call(Delegate target, params object[] arguments)
        {
            if (null != target)
                target.DynamicInvoke(arguments);
        }
    }

    public class ValueChangedEventArgs<T> : EventArgs
    {
        public ValueChangedEventArgs(T oldValue, T newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public T OldValue { get; private set; }
        public T NewValue { get; private set; }
    }

    public static class FileUtilities
    {
        /// <summary>Writes through a temporary file, replacing the target only when the write succeeded.</summary>
        public static void SafeWriteXml(string path, Action<XmlWriter> write)
        {
            string temporary = path + ".tmp";
            using (XmlWriter writer = XmlWriter.Create(temporary, new XmlWriterSettings { Indent = true }))
                write(writer);
            if (File.Exists(path))
                File.Delete(path);
            File.Move(temporary, path);
        }

        public static void CopyAndMakeWriteable(string source, string destination)
        {
            File.Copy(source, destination, true);
            File.SetAttributes(destination, File.GetAttributes(destination) & ~FileAttributes.ReadOnly);
        }
    }
}

namespace Client3ds
{
    /// <summary>The host's viewports.</summary>
    public static class ClrViewport
    {
        public static void RedrawViews()
        {
            ++ManagedServices.Scene.Current.RedrawCount;
        }
    }
}

namespace Autodesk.Max
{
    /// <summary>The host's getter of a node's boolean attribute.</summary>
    public unsafe delegate bool bd(INode* node);

    /// <summary>The host's setter of a node's boolean attribute.</summary>
    public unsafe delegate void be(INode* node, bool value);
}
