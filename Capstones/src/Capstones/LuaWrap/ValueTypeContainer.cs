namespace Capstones.LuaWrap
{
    /// <summary>
    /// A box for a value type crossing into Lua: the Lua value is this object, and the precompiled
    /// accessors change its _Value in place.
    /// </summary>
    public abstract class ValueTypeContainer
    {
        public abstract object Value { get; set; }

        public override string ToString()
        {
            return Value.ToString();
        }
    }

    public class ValueTypeContainer<T> : ValueTypeContainer
    {
        public T _Value;

        public override object Value
        {
            get { return _Value; }
            set { _Value = (T)value; }
        }
    }
}
