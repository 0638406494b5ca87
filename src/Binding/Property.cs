/*
 * Maps named attributes of a Data object to typed C# values. Each Property builds one attribute
 * key and reads or writes the raw value through Data, and a nested subclass per type converts
 * between that raw object and its typed form. Validation is handed to an optional Validator. The
 * multi-valued list methods work on each underlying object of a Data separately.
 */
using System;
using System.Linq;

namespace LordeTo.Binding {
    public abstract class Property {
        public readonly string PropertyName;
        private readonly Validator _validator;
        public readonly string Name;
        /// <summary>
        /// A null prefix counts as empty, so the key is then just the local name; prefix "x" with
        /// name "Mail" gives "xMail".
        /// </summary>
        public Property(string localName, Validator validator, string prefix) {
            this.Name = localName;
            if (prefix == null)
                prefix = "";
            PropertyName = prefix + localName;
            _validator = validator;
        }

        /// <summary>
        /// The returned Data.Value carries RawValue and IsValid, which the typed getters below
        /// interpret.
        /// </summary>
        public Data.Value GetValueRaw(Data data) {
            return data.GetValue(this.PropertyName);
        }
        /// <summary>
        /// Typed subclasses add their own SetValue overloads that convert the value and then call
        /// this one.
        /// </summary>
        public virtual void SetValue(Data data, object value) {
            data.SetValue(this.PropertyName, value);
        }

        /// <summary>
        /// With no validator this returns null without checking anything; otherwise the validator's
        /// result is passed back unchanged.
        /// </summary>
        public string ValidateData(string name, object value, bool isMultiEdit) {
            if (_validator == null)
                return null;
            return _validator.ValidateData(name, value, isMultiEdit);
        }

        public class Bool : Property {
            public Bool(string localName) : this(localName, Constants.Global.PREFIX) { }
            public Bool(string localName, string prefix) : base(localName, null, prefix) { }

            /// <summary>
            /// Three outcomes: any nonzero int reads as true (5 gives true, 0 gives false), a null
            /// raw value that is valid reads as false, and a null raw value that is not valid gives
            /// null. A non-null raw value must be a boxed int or the cast throws.
            /// </summary>
            public bool? GetValue(Data data) {
                var value = GetValueRaw(data);
                if (value.RawValue != null)
                    return (int)value.RawValue != 0;
                if (value.IsValid)
                    return false;
                return null; // not valid
            }
            /// <summary>
            /// Stored as an int: true becomes 1, false becomes 0, and null clears the attribute.
            /// </summary>
            public void SetValue(Data data, bool? value) {
                base.SetValue(data, value.HasValue ? (int?)(value.Value ? 1:0):null);
            }
        }
        public class UInt : Property {
            public UInt(string localName, Validator validator=null) : this(localName, Constants.Global.PREFIX, validator) { }
            public UInt(string localName, string prefix, Validator validator=null) : base(localName, validator, prefix) { }

            public uint? GetValue(Data data) {
                var value = GetValueRaw(data);
                if (value.RawValue == null)
                    return null;
                // The raw value must be a boxed int. In an unchecked context, the cast through int
                // keeps the bits, so -1 reads as 4294967295.
                return (uint)(int)value.RawValue;
            }
            /// <summary>
            /// The reverse conversion: 4294967295 is stored as -1 in an unchecked context, and null
            /// clears.
            /// </summary>
            public void SetValue(Data data, uint? value) {
                base.SetValue(data, (int?)value);
            }
        }
        public class String : Property {
            public String(string localName, Validator validator=null) : this(localName, Constants.Global.PREFIX, validator) { }
            public String(string localName, string prefix, Validator validator=null) : base(localName, validator, prefix) { }

            public string GetValue(Data data) {
                // A null raw value passes through as null; any non-string raw value makes the cast
                // throw.
                return (string)GetValueRaw(data).RawValue;
            }
            public void SetValue(Data data, string value) {
                base.SetValue(data, value);
            }
        }
        public class List<ElementType> : Property {
            public List(string localName) : this(localName, Constants.Global.PREFIX) { }
            public List(string localName, string prefix) : base(localName, null, prefix) { }

            /// <summary>
            /// Null gives an empty list, an array gives one entry per element, and any other value
            /// gives a one-element list.
            /// </summary>
            public System.Collections.Generic.List<ElementType> GetValue(Data data) {
                var value = GetValueRaw(data);
                if (value.RawValue == null)
                    return new System.Collections.Generic.List<ElementType>(0);
                if (value.RawValue is System.Array) {
                    var ret = new System.Collections.Generic.List<ElementType>();
                    foreach (var v in (object[])value.RawValue)
                        ret.Add((ElementType)v);
                    return ret;
                }
                return new System.Collections.Generic.List<ElementType>(new[] { (ElementType)value.RawValue });
            }
            /// <summary>
            /// Storage shape: an empty or null list clears the attribute, ["a"] is stored bare as
            /// "a", and longer lists become an object array.
            /// </summary>
            public void SetValue(Data data, System.Collections.IList value) {
                if (value == null || value.Count == 0) {
                    base.SetValue(data, null);
                } else if (value.Count == 1) {
                    base.SetValue(data, value[0]);
                } else {
                    var arr = new object[value.Count];
                    for (int i = 0; i < value.Count; i++)
                        arr[i] = value[i];
                    base.SetValue(data, arr);
                }
            }

            /// <summary>
            /// Add an item to a "multi valued" AD attribute
            /// </summary>
            public void AddValue(Data dataRaw, ElementType value) {
                // Each underlying object is updated on its own, so in a multi-edit their contents
                // can differ.
                foreach (var data in dataRaw.IndividualDatas) {
                    var content = GetValueRaw(data).RawValue;
                    if (content == null) {
                        base.SetValue(data, value);
                        continue;
                    }
                    if (content is Array) {
                        var contentList = (object[])content;
                        // Duplicates are skipped by Equals; adding "b" to ["a","b"] changes
                        // nothing.
                        if (! contentList.Any(o => value.Equals(o))) {
                            var newArr = new object[contentList.Length+1];
                            Array.Copy(contentList, newArr, contentList.Length);
                            newArr[contentList.Length] = value;
                            base.SetValue(data, newArr);
                        }
                        continue;
                    }
                    // A single bare value becomes a two-element array, so "a" plus "b" gives
                    // ["a","b"]; adding "a" again leaves it bare.
                    if (! value.Equals(content))
                        base.SetValue(data, new[] {content, value});
                }
            }

            /// <summary>
            /// Remove an item from a "multi valued" AD attribute
            /// </summary>
            public void RemoveValue(Data dataRaw, ElementType value) {
                // Applied to each underlying object separately; the rest is stored in the same
                // shape as SetValue: none clears, one is stored bare, more stay an array.
                foreach (var data in dataRaw.IndividualDatas) {
                    var content = GetValueRaw(data).RawValue;
                    if (content is Array) {
                        var contentList = (object[])content;
                        var rest = contentList.Where(o => !value.Equals(o)).ToArray();
                        // This writes only when something matched. It goes through the IList
                        // overload, so ["a","b"] minus "a" stores "b" bare.
                        if (rest.Length != contentList.Length)
                            SetValue(data, rest);
                        continue;
                    }
                    // A bare value is cleared only when it equals the removed item; null content
                    // is left untouched.
                    if (content != null && value.Equals(content))
                        base.SetValue(data, null);
                }
            }
        }
    }
}
