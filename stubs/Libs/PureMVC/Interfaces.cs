// Stand-in for the PureMVC framework's interfaces (namespace PureMVC.Interfaces), as the game's
// modules, mediators, proxies and commands call them.
using System;
using System.Collections.Generic;

namespace PureMVC.Interfaces
{
	public interface INotification
	{
		string Name { get; }
		object Body { get; set; }
		string Type { get; set; }
	}

	public interface INotifier
	{
		void SendNotification(string notificationName, object body = null, string type = null);
	}

	public interface ICommand
	{
		void Execute(INotification notification);
	}

	public interface IMediator
	{
		string MediatorName { get; }
		object ViewComponent { get; set; }
		IList<string> ListNotificationInterests();
		void HandleNotification(INotification notification);
		void OnRegister();
		void OnRemove();
	}

	public interface IProxy
	{
		string ProxyName { get; }
		object Data { get; set; }
		void OnRegister();
		void OnRemove();
	}

	public interface IFacade : INotifier
	{
		void RegisterProxy(IProxy proxy);
		IProxy RetrieveProxy(string proxyName);
		IProxy RemoveProxy(string proxyName);
		void RegisterMediator(IMediator mediator);
		IMediator RetrieveMediator(string mediatorName);
		IMediator RemoveMediator(string mediatorName);
		void RegisterCommand(string notificationName, Type commandType);
		void RemoveCommand(string notificationName);
	}
}

// Namespaces of the framework that the scripts name only in a `using`. An empty namespace does not
// reach another assembly, so each holds one internal marker type.
namespace PureMVC.Core { internal static class NamespaceMarker { } }
namespace PureMVC.Observer { internal static class NamespaceMarker { } }
namespace PureMVC.LitMVC { internal static class NamespaceMarker { } }
namespace PureMVC.Commands { internal static class NamespaceMarker { } }
