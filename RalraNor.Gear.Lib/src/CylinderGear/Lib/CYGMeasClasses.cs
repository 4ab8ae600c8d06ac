/*
 * Bundles the pitch, profile, helix and tip-root settings of a cylinder gear measurement into one
 * object, which saves itself under string keys with a schema number; CYGMeasItems holds nothing.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using RalraNor.Gear.SpiralBevelGear.Lib;

namespace RalraNor.Gear.CylinderGear.Lib
{
	[Serializable]
	public class CYGMeasFeature: ISerializable
	{
		public CYGPitch featPitch = new CYGPitch();

		public CYGProfile featProfile = new CYGProfile();

		public CYGHelix featHelix = new CYGHelix();

		public CYGTipRoot featTipRoot = new CYGTipRoot();

		/// <summary>
		/// All instances share this value and write it as their schema number. The deserializing
		/// constructor reads the stored number into a local of the same name, which hides this
		/// static field.
		/// </summary>
		public static int schema = 1;

		public CYGMeasFeature()
		{
		}

		public CYGMeasFeature(SerializationInfo info, StreamingContext context)
		{
			int schema = info.GetInt32("CYGMeasFeature.schema");
			// When the stored schema is below 1, the four new default objects from the field
			// initializers are kept.
			if(schema >=1)
			{
				featPitch = (CYGPitch)info.GetValue("CYGMeasFeature.featPitch", typeof(CYGPitch));
				featProfile = (CYGProfile)info.GetValue("CYGMeasFeature.featProfile", typeof(CYGProfile));
				featHelix = (CYGHelix)info.GetValue("CYGMeasFeature.featHelix", typeof(CYGHelix));
				featTipRoot = (CYGTipRoot)info.GetValue("CYGMeasFeature.featTipRoot", typeof(CYGTipRoot));
			}
		}

		[System.Security.Permissions.SecurityPermissionAttribute( 
			System.Security.Permissions.SecurityAction.Demand,SerializationFormatter=true)]
			public virtual void GetObjectData( SerializationInfo info, StreamingContext context)
		{
			info.AddValue("CYGMeasFeature.schema", schema);
			info.AddValue("CYGMeasFeature.featPitch", featPitch);
			info.AddValue("CYGMeasFeature.featProfile", featProfile);
			info.AddValue("CYGMeasFeature.featHelix", featHelix);
			info.AddValue("CYGMeasFeature.featTipRoot", featTipRoot);
		}
	}

	
	public class CYGMeasItems
	{
		public CYGMeasItems()
		{
		}
	}
}
