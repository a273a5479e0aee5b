/*
 * Maps data types to grant flags for one profile. A type with no stored entry reads as false, so a
 * right is denied unless it was explicitly granted.
 */
using Id.Common.Tools;
using System;
using System.Collections.Generic;

namespace CalreRex.Info.Business.HarvestFollowUp.Common
{
	[Serializable]
	internal class ProfileDataRights
	{
		private IDictionary<DataType, bool> rights;

		public ProfileDataRights()
		{
			rights = new Dictionary<DataType, bool>();

		}

		public bool this[DataType tp]
		{
			get
			{
				if (rights.TryGetValue(tp, out var value))
					return value;

				return false;
			}

			set => rights[tp] = value;
		}

		public bool this[string tp]
		{
			get
			{
				// Both string accessors convert the name through EnumHelper.ToEnum before the
				// lookup.
				var dt = EnumHelper.ToEnum<DataType>(tp);
				if (rights.TryGetValue(dt, out var value))
					return value;

				return false;
			}

			set => rights[EnumHelper.ToEnum<DataType>(tp)] = value;
		}

	}
}
