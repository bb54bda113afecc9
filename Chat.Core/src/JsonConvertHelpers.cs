/*
 * Adds a string extension that turns JSON text into a typed object with Newtonsoft.Json, returning
 * the type's default for null or empty text.
 */
using Cirrious.CrossCore.Converters;
using System.Net.Http;
using Cirrious.CrossCore;
using Newtonsoft.Json;

namespace Chat.Core
{
    public static class JsonConvertHelpers
    {
        public static TEntity DeserializeObject<TEntity>(this string jsonString, bool throwOnError = true)
        {
            TEntity entity = default(TEntity);
           
            if (!string.IsNullOrEmpty(jsonString))
            {
                try
                {
                    entity = Newtonsoft.Json.JsonConvert.DeserializeObject<TEntity>(jsonString);
                }
                catch (JsonException jsonException)
                {
                    // The text that failed is stored in the exception's Data under "json" before
                    // any rethrow, so handlers can see what failed to parse.
                    jsonException.Data["json"] = jsonString;

                    // With throwOnError false, a parse error yields default(TEntity) instead.
                    if (throwOnError)
                        throw;
                }
               
            }

            return entity;
        }	
       
    }
}
