using System.Reflection;

namespace VelriTro.Tests
{
    /// <summary>Reaches the forms' private controls and handlers, as their own events do.</summary>
    static class Private
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Flags).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, Flags).Invoke(target, args);
        }
    }
}
