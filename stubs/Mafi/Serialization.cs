// Plain stand-in for Captain of Industry's Mafi API, written from the mod's calls (not the game's code).
// 简易替身：存档的读写，BlobWriter/BlobReader 在流上写入与读取。
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Mafi.Serialization
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class GenerateSerializerAttribute : Attribute
    {
        public GenerateSerializerAttribute(bool customClassDataSerialization = false, string customDeserializationMethod = null, int version = 0) { }
    }

    /// 写入存档：先写对象标记，入队的数据在 Finish 时依次写入
    public sealed class BlobWriter
    {
        private readonly BinaryWriter m_writer;
        private readonly Queue<Action> m_queue = new Queue<Action>();

        public BlobWriter(Stream stream) => m_writer = new BinaryWriter(stream, Encoding.UTF8, leaveOpen: true);

        public bool TryStartClassSerialization<T>(T value) where T : class
        {
            m_writer.Write(value != null);
            return value != null;
        }

        public void EnqueueDataSerialization(object value, Action<object, BlobWriter> serializeData) =>
            m_queue.Enqueue(() => serializeData(value, this));

        public void WriteInt(int value) => m_writer.Write(value);

        public void WriteBool(bool value) => m_writer.Write(value);

        public void Finish()
        {
            while (m_queue.Count > 0)
            {
                m_queue.Dequeue()();
            }
            m_writer.Flush();
        }
    }

    /// 读取存档：流太短时抛出 EndOfStreamException
    public sealed class BlobReader
    {
        private readonly BinaryReader m_reader;
        private readonly Queue<Action> m_queue = new Queue<Action>();

        public BlobReader(Stream stream) => m_reader = new BinaryReader(stream, Encoding.UTF8, leaveOpen: true);

        public bool TryStartClassDeserialization<T>(out T value) where T : class
        {
            value = m_reader.ReadBoolean() ? (T)Activator.CreateInstance(typeof(T), nonPublic: true) : null;
            return value != null;
        }

        public void EnqueueDataDeserialization(object value, Action<object, BlobReader> deserializeData) =>
            m_queue.Enqueue(() => deserializeData(value, this));

        public int ReadInt() => m_reader.ReadInt32();

        public bool ReadBool() => m_reader.ReadBoolean();

        public void Finish()
        {
            while (m_queue.Count > 0)
            {
                m_queue.Dequeue()();
            }
        }
    }
}

namespace Mafi.Localization
{
    public readonly record struct LocStr(string Id, string TranslatedString)
    {
        public override string ToString() => TranslatedString;
    }

    public readonly record struct LocStrFormatted(string Value);

    public readonly record struct LocStr1(string Id, string Text);

    public readonly record struct LocStr2(string Id, string Text)
    {
        public LocStrFormatted Format(string arg0, string arg1) => new LocStrFormatted(string.Format(Text, arg0, arg1));
    }

    public static class Loc
    {
        public static LocStr1 Str1(string id, string enText, string comment) => new LocStr1(id, enText);

        public static LocStr2 Str2(string id, string enText, string comment) => new LocStr2(id, enText);
    }

    public static class LocalizationManager
    {
        public static LocStr CreateAlreadyLocalizedStr(string id, string text) => new LocStr(id, text);
    }
}
