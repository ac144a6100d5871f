namespace RenroMex.Kernel.Content
{
    using System;
    using System.Collections.Generic;
    using Zalsania.Kernel.Extensions;


    /// <summary>
    /// Content strings stored by id, looked up ignoring case. A null map gives an empty repository.
    /// </summary>
    public class ContentRepository : IContentRepository
    {
        #region Constructors and Destructors

        public ContentRepository(IDictionary<string, string> values)
        {
            SetContent(values);
        }
        #endregion

        #region Properties

        private IDictionary<string, string> Values { get; set; }

        #endregion

        #region Public Methods and Operators

        public bool Contains(string id)
        {
            return Values.SafeContainsKey(id);
        }

        /// <summary>
        /// Null when the id is missing.
        /// </summary>
        public string FindById(string id)
        {
            return Values.SafeGetValue(id);
        }

        public IDictionary<string, string> FindAll()
        {
            return Values;
        }

        /// <summary>
        /// Replaces all content with a case-insensitive copy of the values; null clears it.
        /// </summary>
        public void SetContent(IDictionary<string, string> values)
        {
            var copy = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            if (values != null)
            {
                foreach (var pair in values)
                {
                    copy[pair.Key] = pair.Value;
                }
            }
            Values = copy;
        }

        #endregion
    }
}
