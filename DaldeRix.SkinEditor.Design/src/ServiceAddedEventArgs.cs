/*
 * Event data pairing a service type with its service object, both fixed at construction and
 * read-only afterwards.
 */
using System;

namespace DaldeRix.SkinEditor.Design
{
	public class ServiceAddedEventArgs : EventArgs
	{
		private System.Type _type;
		private object _service;
		//--------------------------------------------
		public ServiceAddedEventArgs(System.Type type, object service)
		{
			_type = type;
			_service = service;
		}
		//--------------------------------------------
		public Type Type
		{
			get { return _type; }
		}
		public object Service
		{
			get { return _service; }
		}
	}
}
