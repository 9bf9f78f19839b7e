// Stands in for the message and builder base classes of the protobuf 2.x runtime
// (Google.ProtocolBuffers.GeneratedMessage / GeneratedBuilder): an immutable message built by its
// Builder (CreateBuilder, ToBuilder, Build). Repeated fields are List<T> fields of the message.
using System.Collections;
using System.Reflection;

namespace Google.ProtocolBuffers
{
    public abstract class GeneratedMessage<TMessage, TBuilder>
        where TMessage : GeneratedMessage<TMessage, TBuilder>, new()
        where TBuilder : GeneratedBuilder<TMessage, TBuilder>, new()
    {
        public static TBuilder CreateBuilder()
        {
            return new TBuilder();
        }

        public TBuilder ToBuilder()
        {
            TBuilder builder = new TBuilder();
            builder.MergeFrom(Copy());
            return builder;
        }

        /// <summary>
        /// 复制本消息, 重复字段(列表)各自一份
        /// </summary>
        internal TMessage Copy()
        {
            TMessage copy = (TMessage)MemberwiseClone();
            foreach (FieldInfo field in typeof(TMessage).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            {
                IList list = field.GetValue(this) as IList;
                if (list != null)
                {
                    IList listCopy = (IList)System.Activator.CreateInstance(list.GetType());
                    foreach (object item in list)
                    {
                        listCopy.Add(item);
                    }
                    field.SetValue(copy, listCopy);
                }
            }
            return copy;
        }
    }

    public abstract class GeneratedBuilder<TMessage, TBuilder>
        where TMessage : GeneratedMessage<TMessage, TBuilder>, new()
        where TBuilder : GeneratedBuilder<TMessage, TBuilder>, new()
    {
        /// <summary>
        /// 正在构建的消息
        /// </summary>
        protected TMessage result = new TMessage();

        internal void MergeFrom(TMessage message)
        {
            result = message;
        }

        public TMessage Build()
        {
            TMessage built = result;
            result = built.Copy();
            return built;
        }
    }
}
