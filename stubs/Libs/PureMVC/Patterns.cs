// Stand-in for the PureMVC framework's patterns (namespace PureMVC.Patterns): one facade that
// keeps proxies by name, mediators by name and commands by notification name, and routes each
// notification to its observers (mediators that list it, a new instance of its command) in the
// order they were registered.
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
	public class Notification : INotification
	{
		public Notification(string name, object body = null, string type = null)
		{
			Name = name;
			Body = body;
			Type = type;
		}

		public string Name { get; private set; }
		public object Body { get; set; }
		public string Type { get; set; }

		public override string ToString()
		{
			// This stub joins the three fields on one line, and a null body or type prints as
			// empty text. PureMVC instead starts Body and Type on new lines and prints a missing
			// one as "null".
			return "Notification Name: " + Name + " Body: " + Body + " Type: " + Type;
		}
	}

	public class Notifier : INotifier
	{
		protected IFacade Facade
		{
			get { return PureMVC.Patterns.Facade.Instance; }
		}

		public virtual void SendNotification(string notificationName, object body = null, string type = null)
		{
			Facade.SendNotification(notificationName, body, type);
		}
	}

	public class SimpleCommand : Notifier, ICommand
	{
		public virtual void Execute(INotification notification)
		{
		}
	}

	public class Mediator : Notifier, IMediator
	{
		public static string NAME = "Mediator";

		public Mediator(string mediatorName = null, object viewComponent = null)
		{
			MediatorName = mediatorName ?? NAME;
			ViewComponent = viewComponent;
		}

		public string MediatorName { get; protected set; }
		public object ViewComponent { get; set; }

		public virtual IList<string> ListNotificationInterests()
		{
			return new List<string>();
		}

		public virtual void HandleNotification(INotification notification)
		{
		}

		public virtual void OnRegister()
		{
		}

		public virtual void OnRemove()
		{
		}
	}

	public class Proxy : Notifier, IProxy
	{
		public static string NAME = "Proxy";

		public Proxy(string proxyName = null, object data = null)
		{
			ProxyName = proxyName ?? NAME;
			Data = data;
		}

		public string ProxyName { get; protected set; }
		public object Data { get; set; }

		public virtual void OnRegister()
		{
		}

		public virtual void OnRemove()
		{
		}
	}

	public class Facade : IFacade
	{
		static readonly object instanceLock = new object();
		static IFacade instance;

		// An observer: what to call and on whose behalf (a mediator, or the command table).
		struct Observer
		{
			public Action<INotification> Notify;
			public object Context;
		}

		readonly object sync = new object();
		readonly Dictionary<string, IProxy> proxies = new Dictionary<string, IProxy>();
		readonly Dictionary<string, IMediator> mediators = new Dictionary<string, IMediator>();
		readonly Dictionary<string, Type> commands = new Dictionary<string, Type>();
		readonly Dictionary<string, List<Observer>> observers = new Dictionary<string, List<Observer>>();

		protected Facade()
		{
		}

		public static IFacade Instance
		{
			get
			{
				lock (instanceLock)
				{
					if (instance == null) instance = new Facade();
					return instance;
				}
			}
		}

		public void RegisterProxy(IProxy proxy)
		{
			lock (sync) proxies[proxy.ProxyName] = proxy;
			proxy.OnRegister();
		}

		public IProxy RetrieveProxy(string proxyName)
		{
			lock (sync) return proxyName != null && proxies.TryGetValue(proxyName, out IProxy proxy) ? proxy : null;
		}

		public IProxy RemoveProxy(string proxyName)
		{
			IProxy proxy;
			lock (sync)
			{
				if (proxyName == null || !proxies.TryGetValue(proxyName, out proxy)) return null;
				proxies.Remove(proxyName);
			}
			proxy.OnRemove();
			return proxy;
		}

		public void RegisterMediator(IMediator mediator)
		{
			lock (sync)
			{
				if (mediators.ContainsKey(mediator.MediatorName)) return;
				mediators[mediator.MediatorName] = mediator;
				IList<string> interests = mediator.ListNotificationInterests();
				if (interests != null)
				{
					foreach (string name in interests)
						AddObserver(name, new Observer { Notify = mediator.HandleNotification, Context = mediator });
				}
			}
			mediator.OnRegister();
		}

		public IMediator RetrieveMediator(string mediatorName)
		{
			lock (sync) return mediatorName != null && mediators.TryGetValue(mediatorName, out IMediator mediator) ? mediator : null;
		}

		public IMediator RemoveMediator(string mediatorName)
		{
			IMediator mediator;
			lock (sync)
			{
				if (mediatorName == null || !mediators.TryGetValue(mediatorName, out mediator)) return null;
				IList<string> interests = mediator.ListNotificationInterests();
				if (interests != null)
				{
					foreach (string name in interests) RemoveObserver(name, mediator);
				}
				mediators.Remove(mediatorName);
			}
			mediator.OnRemove();
			return mediator;
		}

		public void RegisterCommand(string notificationName, Type commandType)
		{
			lock (sync)
			{
				if (!commands.ContainsKey(notificationName))
					AddObserver(notificationName, new Observer { Notify = ExecuteCommand, Context = commands });
				commands[notificationName] = commandType;
			}
		}

		public void RemoveCommand(string notificationName)
		{
			lock (sync)
			{
				if (notificationName == null || !commands.Remove(notificationName)) return;
				RemoveObserver(notificationName, commands);
			}
		}

		public void SendNotification(string notificationName, object body = null, string type = null)
		{
			INotification notification = new Notification(notificationName, body, type);
			Observer[] current;
			lock (sync)
			{
				if (notificationName == null || !observers.TryGetValue(notificationName, out List<Observer> list)) return;
				current = list.ToArray();
			}
			foreach (Observer observer in current) observer.Notify(notification);
		}

		// A new instance of the command registered under the notification's name runs it.
		void ExecuteCommand(INotification notification)
		{
			Type commandType;
			lock (sync)
			{
				if (!commands.TryGetValue(notification.Name, out commandType)) return;
			}
			ICommand command = (ICommand)Activator.CreateInstance(commandType);
			command.Execute(notification);
		}

		void AddObserver(string notificationName, Observer observer)
		{
			if (notificationName == null) return;
			if (!observers.TryGetValue(notificationName, out List<Observer> list))
				observers[notificationName] = list = new List<Observer>();
			list.Add(observer);
		}

		void RemoveObserver(string notificationName, object context)
		{
			if (notificationName == null || !observers.TryGetValue(notificationName, out List<Observer> list)) return;
			list.RemoveAll(o => o.Context == context);
			if (list.Count == 0) observers.Remove(notificationName);
		}
	}
}
