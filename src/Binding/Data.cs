/*
 * Abstract view of one or more directory objects being edited. Its Value wrapper tells a plain
 * value apart from a conflict across several objects and from a failed read. Implementations
 * decide Kind, and IndividualDatas yields just the object itself unless overridden.
 */
using System;
using System.Collections.Generic;

namespace LordeTo.Binding
{
    public abstract class Data : IDisposable
    {
        public abstract string Name { get; }
        public abstract string Parent { get; }
        public abstract string Path { get; }
        public abstract DataKind Kind { get; }

        public virtual IEnumerable<Data> IndividualDatas { get { yield return this; } }

        public abstract void Dispose();
        public abstract Value GetValue(string propertyName);
        public abstract void SetValue(string propertyName, object value);
        public abstract void Save();

        public struct Value
        {
            /// <summary>
            /// default(Value) has state Valid and a null value, since Valid is the enum's zero
            /// member.
            /// </summary>
            private readonly object _value;
            private readonly State _state;

            private Value(State state, object value)
            {
                _state = state;
                _value = value;
            }

            public static Value Valid(object value)
            {
                return new Value(State.Valid, value);
            }

            public static Value Conflict()
            {
                // Conflict and Error both carry a null RawValue, so callers that read RawValue
                // without checking the state see null.
                return new Value(State.Conflict, null);
            }

            public static Value Error()
            {
                return new Value(State.Error, null);
            }

            public object RawValue
            {
                get
                {
                    return _value;
                }
            }

            public bool IsValid { get { return _state == State.Valid; } }
            public bool IsConflict { get { return _state == State.Conflict; } }
            public bool IsError { get { return _state == State.Error; } }

            public enum State
            {
                Valid,
                Conflict,
                Error
            }
        }
    }
}
