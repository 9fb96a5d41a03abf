/*
 * Builds the MD5 signatures that REST calls carry. Parameters are joined as key=value pairs in
 * ascending key order with no separators, the secret is appended, and the UTF-8 bytes are hashed
 * into a 32-character lowercase hex string. GenerateFacebookParametersMD5Hash relies on the
 * SortedDictionary's own ordering, while GenerateSignature accepts any dictionary and sorts its
 * keys itself.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Facebook
{
    internal static class Security
    {
        internal static string GenerateFacebookParametersMD5Hash(SortedDictionary<string, string> parameters, string facebookSecret)
        {
            var parameterString = new StringBuilder();

            // Keys come out in sorted order, so api_key=K and method=M produce "api_key=Kmethod=M"
            // followed by the secret.
            foreach (var key in parameters.Keys)
            {
                parameterString.Append(string.Format(CultureInfo.InvariantCulture, "{0}={1}", key, parameters[key]));
            }

            parameterString.Append(facebookSecret);

            var md5Hasher = new MD5CryptoServiceProvider();
            byte[] data = md5Hasher.ComputeHash(System.Text.Encoding.UTF8.GetBytes(parameterString.ToString())); 


            var returnData = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                returnData.Append(data[i].ToString("x2")); 
            }
            // The x2 format already produces lowercase digits, so ToLower leaves the text
            // unchanged.
            return returnData.ToString().ToLower();
        }

        public static string GenerateSignature(IDictionary<string, string> parameters, string Secret)
        {
            var parameterString = new StringBuilder();

            // Create a sorted list of the dictionary keys
            List<string> list = ParameterDictionaryToList(parameters);
            list.Sort();

            // Append them in order to the parameter string
            foreach (string key in list)
            {
                parameterString.Append(string.Format(CultureInfo.InvariantCulture, "{0}={1}", key, parameters[key]));
            }
            parameterString.Append(Secret);   

            // MD5
            MD5 md5 = MD5.Create();
            // Trim strips whitespace from both ends of the whole string before hashing, which the
            // other method does not do; the two differ only when the first key or the secret
            // starts or ends with whitespace.
            byte[] data = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(parameterString.ToString().Trim()));
            parameterString = new StringBuilder();

            // Append the data
            foreach (var n in data)
            {
                parameterString.Append(n.ToString("x2", CultureInfo.InvariantCulture));
            }

            // Return the hex string
            return parameterString.ToString();
        }


        internal static List<String> ParameterDictionaryToList(IEnumerable<KeyValuePair<string, string>> parameterDictionary)
        {
            var parameterList = new List<string>();
            foreach (var entry in parameterDictionary)
            {
                // Only keys are collected, and the invariant-culture format yields just the key
                // text.
                parameterList.Add(string.Format(CultureInfo.InvariantCulture, "{0}", entry.Key));
            }

            return parameterList;
        }
    }
}
