/*
 * Chooses which ArticleVm class to create while JSON is read, based on the object's "type" field.
 * The base JsonCreationConverter calls Create with the loaded JObject.
 */
namespace Sport.WebApi.Model
{
	using Sport.Common.Json;
	using Newtonsoft.Json.Linq;
	using Sport.WebApi.Model.Shared;
	using System;

	public class ArticleVmConverter : JsonCreationConverter<ArticleVm>
	{
		protected override ArticleVm Create(Type objectType, JObject jObject)
		{
			ArticleVm result;

			// Only checks that the field is present. When "type" is missing, the result is a plain
			// ArticleVm.
			if (!FieldExistsAndEquals("type", jObject))
			{
				result = new ArticleVm();
			}
			else
			{
				var articleType = jObject["type"].ToObject<EnumArticleType>();
				switch (articleType)
				{
					case EnumArticleType.Live:
						result = new ArticleLiveVm();
						break;
					case EnumArticleType.PreLive:
						result = new ArticlePreLiveVm();
						break;
					case EnumArticleType.Competition:
						result = new ArticleCompetitionVm();
						break;
					default:
						// A type value outside Live, PreLive and Competition stops deserialisation
						// with an exception.
						throw new ArgumentOutOfRangeException();
				}
			}

			return result;
		}

		private bool FieldExistsAndEquals(string fieldName, JObject jObject)
		{
			return jObject[fieldName] != null;
		}
	}
}
