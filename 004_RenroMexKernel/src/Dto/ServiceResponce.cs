/*
 * Provides response envelopes for service calls: a list of ServiceError entries, optionally with a
 * typed Result, plus a static check that treats a response as successful unless it holds an error
 * with content.
 */
namespace RenroMex.Kernel.Dto
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    using Zalsania.Kernel.Extensions;

    [DataContract]
    public class ServiceResponce
    {
        #region Constructors and Destructors

        public ServiceResponce()
        {
            
        }

        public ServiceResponce(IEnumerable<ServiceError> errors)
        {
            Errors = errors.AsList();
        }

        #endregion

        #region Public Properties

        [DataMember]
        public IList<ServiceError> Errors { get; set; }

        /// <summary>
        /// A null response or a null error list counts as success, and so does a list of only null
        /// or blank errors. One error with a non-blank key or message makes it fail. Example:
        /// [null, ServiceError("", " ")] is ok, while [ServiceError("NotFound")] is not.
        /// </summary>
        public static bool IsOk(ServiceResponce serviceResponce)
        {
            if (serviceResponce != null && serviceResponce.Errors != null)
            {
                return !serviceResponce.Errors.Any(it => it != null && !it.IsEmpty);
            }
            return true;
        }
        #endregion
    }

    [DataContract]
    public class ServiceResponce<T> : ServiceResponce
    {
        #region Constructors and Destructors
        public ServiceResponce()
        {

        }

        /// <summary>
        /// Because a parameterless constructor is also defined, new ServiceResponce&lt;T&gt;()
        /// binds to that one, so this overload runs only when errors is passed explicitly.
        /// </summary>
        public ServiceResponce(IEnumerable<ServiceError> errors = null)
                : base(errors)
        {
        }

        /// <summary>
        /// Chains through the errors constructor, so Errors is set before Result.
        /// </summary>
        public ServiceResponce(T result, IEnumerable<ServiceError> errors = null)
            : this(errors)
        {
            Result = result;
        }

        #endregion

        #region Public Properties

        [DataMember]
        public T Result { get; set; }

        #endregion
    }

    [DataContract]
    public class ServiceError
    {
        #region Constructors and Destructors

        public ServiceError()
        {

        }

        public ServiceError(string errorKey, string errorMessage = null)
        {
            ErrorKey = errorKey;
            ErrorMessage = errorMessage;
        }

        #endregion

        #region Public Properties

        [DataMember]
        public string ErrorMessage { get; set; }

        [DataMember]
        public string ErrorKey { get; set; }

        /// <summary>
        /// An error counts as empty only when both its key and its message are null, empty or
        /// whitespace.
        /// </summary>
        public bool IsEmpty => string.IsNullOrWhiteSpace(ErrorKey) && string.IsNullOrWhiteSpace(ErrorMessage);

        #endregion
    }
}
