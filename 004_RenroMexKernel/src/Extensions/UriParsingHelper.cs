/*
 * Reads and writes URI query parameters through a shared QueryParameterManipulator that has one
 * converter, registered under the name "crypt", which encrypts and decrypts values with
 * AesEncryptor. GetParameters and AddParametersToUri each pair the query of one URI with that
 * manipulator inside a QueryInfo. The remaining methods forward to UriHelper.
 */
namespace RenroMex.Kernel.Extensions
{
    using System;
    using System.Collections.Generic;

    using RenroMex.Kernel.Encryption;

    using Zalsania.Kernel.UriManipulation;
    using Zalsania.Kernel.Extensions;

    public static class UriParsingHelper
    {

        #region Public Properties

        /// <summary>
        /// Built once, on first access, from the lazy field below.
        /// </summary>
        public static QueryParameterManipulator QueryParameterManipulator => queryParameterManipulatorLazy.Value;

        #endregion

        public static IDictionary<string, string> GetParameters(Uri baseUri, Uri uri)
        {
            // A null uri returns null rather than an empty map; baseUri is passed to UriHelper
            // without a check.
            if (uri == null)
            {
                return null;
            }
            var baseQueryInfo = UriHelper.GetQueryParameters(baseUri);
            
            // завернули конвертацию для baseQueryInfo 
            var baseQueryManipulator = QueryParameterManipulator
                .WithParameters(baseQueryInfo);

            var queryParameters = UriHelper.GetQueryParameters(uri);
            // The returned QueryInfo combines the parameters of uri with the manipulator bound to
            // the parameters of baseUri.
            var result = new QueryInfo(queryParameters, baseQueryManipulator, true);
            return result;
        }


        public static Uri AddParametersToUri(Uri uri, IDictionary<string, string> parameters)
        {
            var queryParameters = UriHelper.GetQueryParameters(uri);

            // завернули конвертацию для baseQueryInfo 
            var baseQueryManipulator = QueryParameterManipulator
                .WithParameters(queryParameters);

            
            // The caller's parameters are wrapped twice, first in a plain QueryInfo and then with
            // the manipulator bound to the existing query. The result is merged into the existing
            // parameters, which become the new query.
            var newQueryInfo = new QueryInfo(new QueryInfo(parameters), baseQueryManipulator, false);
            queryParameters.Merge(newQueryInfo); 
            return UriHelper.WithQueryInfo(uri, queryParameters);
        }

        public static string GetQueryString(Uri uri)
        {
            return UriHelper.GetQueryString(uri);
        }

        public static IDictionary<string, string> GetQueryParameters(Uri uri)
        {
            return UriHelper.GetQueryParameters(uri);
        }

        #region Fields

        /// <summary>
        /// The dictionary key is the converter name that the manipulator looks up.
        /// </summary>
        private static readonly Lazy<QueryParameterManipulator> queryParameterManipulatorLazy =
            new Lazy<QueryParameterManipulator>(
                () =>
                new QueryParameterManipulator(
                    new Dictionary<string, IConverter<string>> {{"crypt", new CryptConverter()}}));

        #endregion

        #region

        /// <summary>
        /// Each conversion creates a new AesEncryptor with the cached-encryptor default, and each
        /// one is built on the shared configured instance.
        /// </summary>
        private class CryptConverter : IConverter<string>
        {
            #region Implemented Interfaces

            #region IConverter<string>

            public string Convert(string value)
            {
                return new AesEncryptor().Encrypt(value);
            }

            public string ConvertBack(string value)
            {
                return new AesEncryptor().Decrypt(value);
            }

            #endregion

            #endregion
        }

        #endregion
    }
}
