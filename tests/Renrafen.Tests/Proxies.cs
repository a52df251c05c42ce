/*
 * Turns interface calls into delegate calls through RealProxy: a call on the transparent proxy
 * arrives in Invoke as an IMethodCallMessage, is answered by a function, and goes back to the
 * caller as a ReturnMessage. Fake picks the function by method name, while AnswerProxy sends every
 * call to one function.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Renrafen.Tests
{
    /// <summary>
    /// An interface whose named methods answer from the given functions; other calls throw.
    /// </summary>
    internal class Fake<T> : RealProxy
    {
        /// <summary>
        /// Keyed only by method name, so overloads of one name share one answer.
        /// </summary>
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
                // Returning the exception inside the message makes the caller's call throw it.
                return new ReturnMessage(new NotImplementedException(call.MethodName), call);
            }
            // The argument array is passed back as the out arguments, so out and ref parameters
            // receive whatever the answer left in it.
            return new ReturnMessage(answer(call.Args), call.Args, call.ArgCount, call.LogicalCallContext, call);
        }
    }

    /// <summary>
    /// Answers every call on an interface with the given function (method name, method, arguments).
    /// </summary>
    internal sealed class AnswerProxy : RealProxy
    {
        private readonly Func<string, MethodInfo, object[], object> _answer;

        public AnswerProxy(Type type, Func<string, MethodInfo, object[], object> answer)
            : base(type)
        {
            this._answer = answer;
        }

        /// <summary>
        /// Adapts a function that ignores the MethodInfo to the three-argument form.
        /// </summary>
        public AnswerProxy(Type type, Func<string, object[], object> answer)
            : this(type, (name, method, args) => answer(name, args))
        {
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            object[] args = call.Args;
            return new ReturnMessage(this._answer(call.MethodName, (MethodInfo)call.MethodBase, args), args, args.Length, call.LogicalCallContext, call);
        }
    }
}
