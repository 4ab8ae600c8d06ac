using System;

namespace Drareno.Services
{
	/// <summary>
	/// <see cref="IService"/> and <see cref="IServiceProperties"/> event arguments
	/// </summary>
	public class ServiceEventArgs : EventArgs
	{
		/// <summary>
		/// The possible <see cref="ServiceEventArgs"/> message events
		/// </summary>
		public enum OpCode
		{
			/// <summary>
			/// A <see cref="IService"/> has been registered
			/// </summary>
			ServiceAdded,
			/// <summary>
			/// A <see cref="IService"/> is about to be unregistered
			/// </summary>
			ServiceRemoved,
			/// <summary>
			/// The system has been initialized 
			/// </summary>
			RegistryInitialized,
			/// <summary>
			/// The <see cref="IServiceRegistry"/> is about to be terminated 
			/// </summary>
			RegistryTerminating
		}

		#region Members

		private Type _type;
		private OpCode _tag;
		private int _id;
		private IServiceRegistry _reg;
		
		#endregion

		#region Constructors

		/// <summary>
		/// Constructs a new serviceEventargs Object
		/// </summary>
		/// <param name="reg">Specifies the <see cref="IServiceRegistry"/> instance</param>
		/// <param name="tag">The operation code</param>
		/// <param name="type">The service type of type <see cref="Type"/></param>
		/// <param name="id">The service id</param>
		public ServiceEventArgs(IServiceRegistry reg, OpCode tag, Type type, int id)
		{
			_reg = reg;
			_tag = tag;
			_type = type;
			_id = id;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the <see cref="IServiceRegistry"/> instance
		/// </summary>
		public IServiceRegistry Registry 
		{ 
			get { return _reg; }
		}

		/// <summary>
		/// Gets the service type of type <see cref="Type"/>
		/// </summary>
		public Type Type 
		{ 
			get { return _type; }
		}

		/// <summary>
		/// Gets the operation code according to an element of <see cref="OpCode"/>
		/// </summary>
		public OpCode Tag 
		{ 
			get { return _tag; }
		}

		/// <summary>
		/// Gets the <see cref="IService"/> identifier
		/// </summary>
		public int Id 
		{ 
			get { return _id; }	
		}

		#endregion

		#region Methods

		/// <summary>
		/// The type and id are shown only when a type is set.
		/// </summary>
		public override string ToString()
		{
			if (_type!=null)
			{
				return _tag.ToString() +": " + "Type '" + (_type!=null ? _type.Name : "<null>") +"', "+ "ServiceId '" + _id +"'" ;
			}
			return _tag.ToString();
		}

		#endregion
	}
}
