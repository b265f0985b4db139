// Stand-in for the runtime's COM activation and wrappers, which Mono lacks. A COM class is
// found by its ProgID among the [ProgId] classes of the "ComHosts" assembly (stubs/ComHosts, the
// stand-in hosts), and every call made on an interop interface is passed on by name to that host
// object, as a late-bound IDispatch call is; objects handed back are wrapped the same way, and a
// cast to an interface succeeds when the host class carries that interface's Guid
// (QueryInterface).
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Gardatra.Net.Interop
{
	internal class ComObject : RealProxy, IRemotingTypeInfo
	{
		private const int ClassNotRegistered = unchecked((int) 0x80040154);
		private const int MemberNotFound = unchecked((int) 0x80020003);
		private object host;

		private ComObject(Type type, object host) : base(type)
		{
			this.host = host;
		}

		/// <summary>
		/// Creates the host registered under a ProgID and returns it as the given interface.
		/// </summary>
		/// <exception cref="COMException">No host is registered under this ProgID.</exception>
		internal static object CreateInstance(string progId, Type interfaceType)
		{
			Assembly hosts;
			try
			{
				hosts = Assembly.Load("ComHosts");
			}
			catch (Exception e)
			{
				throw new COMException(progId, e);
			}
			foreach (Type type in hosts.GetTypes())
			{
				ProgIdAttribute[] progIds = (ProgIdAttribute[]) type.GetCustomAttributes(typeof(ProgIdAttribute), false);
				if (progIds.Length != 0 && progIds[0].Value == progId)
					return Wrap(interfaceType, Activator.CreateInstance(type));
			}
			throw new COMException(progId, ClassNotRegistered);
		}

		private static object Wrap(Type type, object value)
		{
			if (value == null || value is string || value.GetType().IsValueType)
				return type.IsPrimitive || type.IsEnum ? Convert(value, type) : value;
			if (!type.IsInterface)
				type = typeof(MarshalByRefObject);
			return new ComObject(type, value).GetTransparentProxy();
		}

		private static object Unwrap(object value)
		{
			ComCreator creator = value as ComCreator;
			if (creator != null)
				value = creator.Instance;
			ComObject proxy = value != null && RemotingServices.IsTransparentProxy(value) ? RemotingServices.GetRealProxy(value) as ComObject : null;
			if (proxy != null)
				return proxy.host;
			if (value == Missing.Value)
				return null;
			if (value is Enum)
				return System.Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
			return value;
		}

		private static object Convert(object value, Type type)
		{
			if (type.IsEnum)
				return Enum.ToObject(type, value);
			return value == null ? null : System.Convert.ChangeType(value, type);
		}

		public override IMessage Invoke(IMessage message)
		{
			IMethodCallMessage call = (IMethodCallMessage) message;
			MethodInfo method = (MethodInfo) call.MethodBase;
			MethodInfo hostMethod = method.DeclaringType == typeof(object) ? method : null;
			foreach (MethodInfo candidate in host.GetType().GetMethods())
			{
				if (hostMethod == null && candidate.Name == call.MethodName && candidate.GetParameters().Length == call.ArgCount)
					hostMethod = candidate;
			}
			if (hostMethod == null)
				return new ReturnMessage(new COMException(call.MethodName, MemberNotFound), call);

			ParameterInfo[] hostParameters = hostMethod.GetParameters();
			object[] args = call.Args;
			for (int i = 0; i < args.Length; i++)
			{
				Type hostType = hostParameters[i].ParameterType;
				args[i] = Unwrap(args[i]);
				if (args[i] != null && hostType.IsPrimitive && args[i].GetType() != hostType)
					args[i] = Convert(args[i], hostType);
			}
			object result;
			try
			{
				result = hostMethod.Invoke(host, args);
			}
			catch (TargetInvocationException e)
			{
				return new ReturnMessage(e.InnerException, call);
			}
			ParameterInfo[] parameters = method.GetParameters();
			for (int i = 0; i < args.Length; i++)
			{
				if (parameters[i].ParameterType.IsByRef)
					args[i] = Wrap(parameters[i].ParameterType.GetElementType(), args[i]);
			}
			return new ReturnMessage(Wrap(method.ReturnType, result), args, args.Length, call.LogicalCallContext, call);
		}

		public string TypeName
		{
			get { return host.GetType().FullName; }
			set { }
		}

		public bool CanCastTo(Type type, object instance)
		{
			return type.IsInstanceOfType(host) || (type.GUID != Guid.Empty && type.GUID == host.GetType().GUID);
		}
	}

	/// <summary>
	/// Base of the *Creator classes: makes the COM class of a ProgID, whose members the creator
	/// passes on.
	/// </summary>
	internal abstract class ComCreator
	{
		internal readonly object Instance;

		protected ComCreator(string progId, Type interfaceType)
		{
			Instance = ComObject.CreateInstance(progId, interfaceType);
		}
	}
}
