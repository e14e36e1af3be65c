/*
 * Serializes a user context into a fixed JSON shape for Json.NET. The shape has an authenticated
 * flag, a nested user object with identity, balance, currency and language fields, and hasError
 * set to false. WriteJson casts the value and passes it to CreateJObject, which subclasses can
 * override to change the shape.
 */
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Messages;
using Apps.Core.WebApi;
using Cirrious.CrossCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Global.Core.Domains.Auth
{
	public abstract class BaseUserContextJsonConverter<TUserContext> : JsonConverter where TUserContext : IUserContext
	{
		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			writer.StringEscapeHandling = StringEscapeHandling.EscapeNonAscii;
			// A value that is not a TUserContext throws InvalidCastException here.
			TUserContext userContext = (TUserContext)value;
			var result = CreateJObject(userContext, serializer);
			result.WriteTo(writer);
		}

		protected virtual JObject CreateJObject(TUserContext userContext, JsonSerializer serializer)
		{
			// userContext.Language must be non-null, or building the nested user object throws.
			var jObject = new
			{
				authenticated = userContext.Authenticated,
				user = new
				{
					userId = userContext.UserId,
					username = userContext.Username,
					balance = userContext.Balance,
					currency = userContext.CurrencyCodeThreeLetters,
					currencySymbol = userContext.CurrencySymbol,
					siteCode = userContext.Language.SiteCode,
					languageCode = userContext.Language.LanguageCode
				},
				hasError = false
			};

			// Going through the supplied serializer applies its settings and converters to the
			// anonymous object.
			return JObject.FromObject(jObject, serializer);
		}

		public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
		{
			return null;
		}

		public override bool CanConvert(System.Type objectType)
		{
			// True when objectType is TUserContext or a base type or interface it implements, so a
			// member declared as IUserContext is also handled.
			return objectType.IsAssignableFrom(typeof(TUserContext));
		}
	}
}
