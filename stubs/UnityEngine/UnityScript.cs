// Stand-in for the engine's script-language runtime (UnityScript.Lang), which ships with the
// engine: its dynamic Array and the late-bound calls the converted scripts in src/ make.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
    /// <summary>The script language's growable list of any values.</summary>
    public class Array : CollectionBase
    {
        public Array()
        {
        }

        public Array(params object[] items)
        {
            foreach (var item in items) List.Add(item);
        }

        public int length => Count;

        public object this[int index]
        {
            get => List[index];
            set => List[index] = value;
        }

        public void Add(object value) => List.Add(value);

        public int Push(object value)
        {
            List.Add(value);
            return Count;
        }

        /// <summary>Takes the first element off and returns it.</summary>
        public object Shift()
        {
            var first = List[0];
            List.RemoveAt(0);
            return first;
        }
    }

    public static class UnityRuntimeServices
    {
        /// <summary>Calls the method of that name on the target (or the static one when the target is a Type), arguments converted to its parameters.</summary>
        public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
        {
            if (target == null) throw new NullReferenceException("Invoke '" + name + "' on null");
            var type = target as Type ?? target.GetType();
            var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy
                | (target is Type ? BindingFlags.Static : BindingFlags.Instance);
            var method = type.GetMethods(flags).Where(m => m.Name == name && m.GetParameters().Length == args.Length)
                .OrderByDescending(m => Fit(m, args)).FirstOrDefault();
            if (method == null) throw new MissingMethodException(type.Name, name);
            var parameters = method.GetParameters();
            var converted = new object[args.Length];
            for (int i = 0; i < args.Length; i++) converted[i] = RuntimeServices.Coerce(args[i], parameters[i].ParameterType);
            return method.Invoke(target is Type ? null : target, converted);
        }

        /// <summary>How many arguments are already of their parameter's type.</summary>
        static int Fit(MethodInfo method, object[] args) =>
            method.GetParameters().Where((p, i) => args[i] != null && p.ParameterType.IsInstanceOfType(args[i])).Count();

        /// <summary>Writes changed copies of value types back into the members they were read from, in order.</summary>
        public static void PropagateValueTypeChanges(ValueTypeChange[] changes)
        {
            foreach (var change in changes) change.Propagate();
        }

        public abstract class ValueTypeChange
        {
            internal abstract void Propagate();
        }

        public sealed class MemberValueTypeChange : ValueTypeChange
        {
            readonly object target;
            readonly string member;
            readonly object value;

            public MemberValueTypeChange(object target, string member, object value)
            {
                this.target = target;
                this.member = member;
                this.value = value;
            }

            internal override void Propagate() => RuntimeServices.SetProperty(target, member, value);
        }
    }
}
