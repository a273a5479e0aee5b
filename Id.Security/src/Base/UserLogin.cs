/*
 * Session record that each login provider stores under its UserToken. LoginValidation compares its
 * UserId, and a null ConnectionValidity means no expiry.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BriroDor.Base;

namespace Id.Security.Base
{
	[Serializable]
	public class UserLogin
	{
		public string Identifier { get; set; }
		public string UserToken { get; set; }
		public string UserId { get; set; }
		public TenantInfo Tenant { get; set; }
		public DateTime? ConnectionValidity { get; set; }
		public IDictionary<string, string> Preferences { get; set; }
		public IList<string> AuthorizedOrigins { get; set; }
        /// <summary>
        /// JsonInclude lets the serializer use this internal setter, so route limits survive Redis
        /// and file round-trips.
        /// </summary>
        [JsonInclude]
        public IList<string> RestictToRoutes { get; internal set; }

        public UserLogin()
		{
		}
	}
}
