/*
 * Collects validation messages under property names and answers queries for the first field, the
 * first message, one property's list or all messages. AddError puts errors ahead of warnings.
 * AddError and RemoveError never leave an empty list stored, so First() on a stored list does not
 * fail.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Chat.Core.Helpers
{
    public class ErrorHelper
    {
        private readonly Dictionary<string, List<string>> _errors;

        public ErrorHelper()
        {
            _errors = new Dictionary<string, List<string>>();
        }

        /// <summary>
        /// Returns whichever key the dictionary enumerates first, which Dictionary does not tie to
        /// insertion order, or an empty string when nothing is stored.
        /// </summary>
        public string GetFirstErrorFieldName()
        {
            if (_errors.Count > 0)
                return _errors.First().Key;
            else 
            return string.Empty;
        }

        public string GetFirstErrorMessage(string key = null)
        {
            if (_errors.Count > 0)
            {
                // A known key gives that property's first message; any other key still yields the
                // first message of the first enumerated property.
                if (StringHelper.HasValue(key) && _errors.ContainsKey(key))
                    return _errors[key].First();
                else 
                    return _errors.First().Value.First();
            }
            else
                return string.Empty;
        }

        public void AddError(string propertyName, string error, bool isWarning = false, bool singleShortMessageOnly = false)
        {
            if (!_errors.ContainsKey(propertyName))
                _errors[propertyName] = new List<string>();
            // singleShortMessageOnly makes this message replace every message already stored for
            // the property.
            if (singleShortMessageOnly)
                _errors[propertyName].Clear();
            // A text already stored is not added again, so a repeat keeps its old position; errors
            // go to the front and warnings to the end.
            if (!_errors[propertyName].Contains(error))
            {
                if (isWarning)
                {
                    _errors[propertyName].Add(error);
                }
                else
                {
                    _errors[propertyName].Insert(0, error);
                }
            }
        }

        public void RemoveError(string propertyName, string error)
        {
            if (_errors.ContainsKey(propertyName) && _errors[propertyName].Contains(error))
            {
                _errors[propertyName].Remove(error);
                if (_errors[propertyName].Count == 0) _errors.Remove(propertyName);
            }
        }

        public void RemoveAllErrors(string propertyName)
        {
            if (_errors.ContainsKey(propertyName))
                _errors.Remove(propertyName);
        }

        public void RemoveAllErrors()
        {
            _errors.Clear();
        }

        /// <summary>
        /// Returns the stored list itself, so later changes show through it.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName) || !_errors.ContainsKey(propertyName))
                return null;
            return _errors[propertyName];
        }

        /// <summary>
        /// Flattens every property's messages into a new list, in key enumeration order.
        /// </summary>
        public IEnumerable<string> GetErrors()
        {
            var list = new List<string>();
            foreach (string key in _errors.Keys)
            {
                list.AddRange(_errors[key]);
            }
            return list;
        }

        public bool HasErrors
        {
            // Warnings count too.
            get { return _errors.Count > 0; }
        }
    }

}
