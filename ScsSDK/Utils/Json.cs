/*
 * Extension helpers over Newtonsoft.Json. They turn JSON text into objects, lists, tables or
 * JObjects, and turn objects back into JSON with dates written as year-month-day and 24-hour time.
 * Most parse helpers return null or the default for null input instead of throwing.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Data;

namespace ScsSDK.Utils
{
    public static class Json
    {
        /// <summary>
        /// A string receiver always binds to this overload, so calling ToJson on a string parses it
        /// rather than serializing it as a JSON string.
        /// </summary>
        public static object ToJson(this string Json)
        {
            return Json == null ? null : JsonConvert.DeserializeObject(Json);
        }
        public static string ToJson(this object obj)
        {
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            return JsonConvert.SerializeObject(obj, timeConverter);
        }
        //格式化json
        public static string ToJson(this object obj, string datetimeformats)
        {
            // Same as the single-argument form, but with a date pattern chosen by the caller.
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = datetimeformats };
            return JsonConvert.SerializeObject(obj, timeConverter);
        }
        /// <summary>
        /// 转换对象
        /// </summary>
        /// <typeparam name="T">类型实体类型</typeparam>
        /// <param name="Json">对象串</param>
        /// <returns>对象</returns>
        public static T ToObject<T>(this string Json)
        {
            // default(T) is null for reference types, so a null body gives a null result.
            return Json == null ? default(T) : JsonConvert.DeserializeObject<T>(Json);
        }
        public static List<T> ToList<T>(this string Json)
        {
            return Json == null ? null : JsonConvert.DeserializeObject<List<T>>(Json);
        }
        public static DataTable ToTable(this string Json)
        {
            return Json == null ? null : JsonConvert.DeserializeObject<DataTable>(Json);
        }
        public static Newtonsoft.Json.Linq.JObject ToJObject(this string Json)
        {
            // Null input gives an empty object rather than throwing; HTML "&nbsp;" entities are
            // stripped before parsing.
            return Json == null ? Newtonsoft.Json.Linq.JObject.Parse("{}") : Newtonsoft.Json.Linq.JObject.Parse(Json.Replace("&nbsp;", ""));
        }
    }
}
