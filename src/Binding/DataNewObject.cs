/*
 * Wraps an IADs object that is being created and is not yet saved. Kind is always New, so
 * DataBinding.SetData skips reading it. Put stages values on the object, and Save and Dispose do
 * nothing here.
 */
using System;

using ActiveDs;

namespace LordeTo.Binding
{
    public class DataNewObject : Data
    {
        private readonly IADs _newObject;

        public DataNewObject(IADs obj)
        {
            _newObject = obj;
        }

        public override string Name { get { return _newObject.Name; } }
        public override string Parent { get { return _newObject.Parent; } }
        public override string Path { get { return _newObject.ADsPath; } }
        public override DataKind Kind { get { return DataKind.New; } }
        public override void Dispose() { }
        public override void Save() { }

        public override Value GetValue(string propertyName)
        {
            try
            {
                // A failing Get becomes an Error value with a null RawValue, which
                // ADUtil.InitEmailAddress treats as a missing name.
                return Value.Valid(_newObject.Get(propertyName));
            }
            catch (Exception)
            {
                // The exception might just mean that the property does not exist on the new object yet.
                return Value.Error();
            }
        }

        public override void SetValue(string propertyName, object value)
        {
            _newObject.Put(propertyName, value);
        }
    }
}
