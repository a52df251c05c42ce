using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Renrafen.Tests
{
    /// <summary>
    /// An interface whose named methods answer from the given functions; other calls throw.
    /// </summary>
    internal class Fake<T> : RealProxy
    {
        private readonly Dictionary<string, Func<object[], object>> answers;

        private Fake(Dictionary<string, Func<object[], object>> answers) : base(typeof(T))
        {
            this.answers = answers;
        }

        public static T Create(Dictionary<string, Func<object[], object>> answers)
        {
            return (T)new Fake<T>(answers).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            Func<object[], object> answer;
            if (!answers.TryGetValue(call.MethodName, out answer))
            {
                return new ReturnMessage(new NotImplementedException(call.MethodName), call);
            }
            return new ReturnMessage(answer(call.Args), call.Args, call.ArgCount, call.LogicalCallContext, call);
        }
    }
}
