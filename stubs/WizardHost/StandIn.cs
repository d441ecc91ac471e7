// Stand-in for the IDE's COM automation (the IDE is not here): lets a plain object of this
// program pose as an automation interface of the IDE or of its project system, each call
// dispatched by member name, as IDispatch does.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace WizardHost
{
    /// <summary>
    /// Base of every stand-in object. Proxy is what the wizards get: it casts to each interface
    /// named in the kinds and calls this object's public member of the same name. A property
    /// that the class does not declare is kept in Properties when it is set.
    /// </summary>
    public abstract class StandIn
    {
        public readonly Dictionary<string, object> Properties = new Dictionary<string, object>();
        private readonly string[] kinds;
        private object proxy;

        protected StandIn(params string[] kinds)
        {
            this.kinds = kinds;
        }

        public object Proxy
        {
            get { return proxy ?? (proxy = new Dispatcher(this).GetTransparentProxy()); }
        }

        private object Call(string name, object[] args)
        {
            MethodInfo method = GetType().GetMethod(name);
            object result = null;
            if (method != null)
            {
                result = method.Invoke(this, args);
            }
            else if (name.StartsWith("set_"))
            {
                Properties[name.Substring(4)] = args[0];
            }
            else if (!name.StartsWith("get_") || !Properties.TryGetValue(name.Substring(4), out result))
            {
                throw new MissingMemberException(GetType().Name, name);
            }
            StandIn standIn = result as StandIn;
            return standIn != null ? standIn.Proxy : result;
        }

        private sealed class Dispatcher : RealProxy, IRemotingTypeInfo
        {
            private readonly StandIn target;

            public Dispatcher(StandIn target) : base(typeof(MarshalByRefObject))
            {
                this.target = target;
            }

            public string TypeName { get; set; }

            public bool CanCastTo(Type type, object o)
            {
                return Array.IndexOf(target.kinds, type.Name) >= 0 || type.IsInstanceOfType(target);
            }

            public override IMessage Invoke(IMessage message)
            {
                IMethodCallMessage call = (IMethodCallMessage)message;
                try
                {
                    return new ReturnMessage(target.Call(call.MethodName, call.Args), null, 0, call.LogicalCallContext, call);
                }
                catch (Exception e)
                {
                    return new ReturnMessage(e is TargetInvocationException ? e.InnerException : e, call);
                }
            }
        }
    }

    /// <summary>
    /// A collection of stand-ins, found by 1-based index or by key.
    /// </summary>
    public class Collection<T> : StandIn, System.Collections.IEnumerable where T : StandIn
    {
        private readonly List<KeyValuePair<string, T>> items = new List<KeyValuePair<string, T>>();

        public Collection(params string[] kinds) : base(kinds)
        {
        }

        public int Count
        {
            get { return items.Count; }
        }

        public void Add(string key, T item)
        {
            items.Add(new KeyValuePair<string, T>(key, item));
        }

        public T Item(object index)
        {
            if (index is int)
            {
                return items[(int)index - 1].Value;
            }
            return items.Find(pair => pair.Key == (string)index).Value;
        }

        public IEnumerable<KeyValuePair<string, T>> Pairs
        {
            get { return items; }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            foreach (KeyValuePair<string, T> pair in items)
            {
                yield return pair.Value.Proxy;
            }
        }
    }
}
