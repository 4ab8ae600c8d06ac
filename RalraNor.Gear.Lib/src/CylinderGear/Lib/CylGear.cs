/*
 * Serializable named cylindrical gear that owns one CYGBasicParam object and serializes the name
 * and that object with a schema number.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;


namespace RalraNor.Gear.CylinderGear.Lib
{
  [Serializable()] 
	public class CylGear :ISerializable 
	{
	

		//Cylindrical gear specific data
		private string	cyName;

		//Basic parameters for cylinder gear
		//(Installation code )
		private CYGBasicParam basicParams=new  CYGBasicParam();

		//Serialization data schema version
		public int schema=1;

		public CylGear()
		{
		}

		public CylGear(string name)
		{
			cyName=name;
		}
		
		/// <summary>
		/// Reads the stored version into the instance's schema field, so a later GetObjectData
		/// writes that same number back. If the stored number is below 1, the name stays null and
		/// basicParams keeps its freshly created default object.
		/// </summary>
		public CylGear(SerializationInfo info, StreamingContext context)
		{
 		
			schema = info.GetInt32("CylGear.schema");

			if (schema >= 1)
			{
				cyName = (string)info.GetString("CylGear.cyName");
				// The stored value is cast, so it must be a CYGBasicParam or null.
				basicParams= (CYGBasicParam)info.GetValue("CylGear.basicParams", typeof(CYGBasicParam));
			}
		}
		//Properties
		public string Name
		{
			get{return cyName;}
			set{ cyName=value;	}
		}

		public CYGBasicParam BasicParams
		{
			get{return basicParams;}
			set{basicParams=value;}
		}

		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)] 
		public virtual void GetObjectData(SerializationInfo info,StreamingContext context) 
		{ 
 			info.AddValue("CylGear.schema", schema);	 
 			info.AddValue("CylGear.cyName", cyName);	 
 			info.AddValue("CylGear.basicParams", basicParams); 
		}
	}
}
