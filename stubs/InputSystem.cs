// Stand-in for the Unity engine's input system, written from its callers in src/ and example/: binding
// composites registered by name, and composite bindings that read their parts' current values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.InputSystem.Layouts;

namespace UnityEngine.InputSystem
{
    public abstract class InputBindingComposite
    {
        internal abstract object ReadValueAsObject(ref InputBindingCompositeContext context);
    }

    public abstract class InputBindingComposite<TValue> : InputBindingComposite where TValue : struct
    {
        public abstract TValue ReadValue(ref InputBindingCompositeContext context);
        internal override object ReadValueAsObject(ref InputBindingCompositeContext context) => ReadValue(ref context);
    }

    /// <summary>The current values of the controls bound to each part of a composite.</summary>
    public struct InputBindingCompositeContext
    {
        internal Dictionary<int, List<object>> parts;

        public TValue ReadValue<TValue>(int partNumber) where TValue : struct => Largest(partNumber, Comparer<TValue>.Default);

        /// <summary>Of several controls bound to the part, the largest by the comparer.</summary>
        public TValue ReadValue<TValue, TComparer>(int partNumber, TComparer comparer = default)
            where TValue : struct where TComparer : IComparer<TValue> => Largest(partNumber, comparer);

        TValue Largest<TValue>(int partNumber, IComparer<TValue> comparer) where TValue : struct =>
            parts.TryGetValue(partNumber, out var values)
                ? values.Select(v => (TValue)Convert.ChangeType(v, typeof(TValue), CultureInfo.InvariantCulture)).Aggregate((a, b) => comparer.Compare(b, a) > 0 ? b : a)
                : default;
    }

    public static class InputSystem
    {
        internal static readonly Dictionary<string, Type> composites = new Dictionary<string, Type>();

        /// <summary>Registers the composite under its class name less a "Composite" ending.</summary>
        public static void RegisterBindingComposite<T>() where T : InputBindingComposite =>
            composites[typeof(T).Name.EndsWith("Composite") ? typeof(T).Name[..^"Composite".Length] : typeof(T).Name] = typeof(T);
    }

    /// <summary>
    /// A composite binding on an action (the host's side): "Name(parameter=value,...)" names a registered
    /// composite; its [InputControl] fields get part numbers 1, 2, ... and With binds a control's value to a part.
    /// </summary>
    public class InputCompositeBinding
    {
        readonly InputBindingComposite composite;
        readonly Dictionary<int, List<object>> parts = new Dictionary<int, List<object>>();

        public InputCompositeBinding(string nameAndParameters)
        {
            var open = nameAndParameters.IndexOf('(');
            var name = open < 0 ? nameAndParameters : nameAndParameters[..open];
            if (!InputSystem.composites.TryGetValue(name, out var type))
                throw new InvalidOperationException($"No binding composite named '{name}' is registered");
            composite = (InputBindingComposite)Activator.CreateInstance(type);
            var part = 0;
            foreach (var field in type.GetFields().Where(f => f.IsDefined(typeof(InputControlAttribute))))
                field.SetValue(composite, ++part);
            if (open < 0) return;
            foreach (var parameter in nameAndParameters[(open + 1)..^1].Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                var field = type.GetField(parameter.Split('=')[0].Trim());
                field.SetValue(composite, Convert.ChangeType(parameter.Split('=')[1].Trim(), field.FieldType, CultureInfo.InvariantCulture));
            }
        }

        public InputCompositeBinding With(string part, object value)
        {
            var number = (int)composite.GetType().GetField(part).GetValue(composite);
            if (!parts.TryGetValue(number, out var values)) parts[number] = values = new List<object>();
            values.Add(value);
            return this;
        }

        public object ReadValue()
        {
            var context = new InputBindingCompositeContext { parts = parts };
            return composite.ReadValueAsObject(ref context);
        }
    }
}

namespace UnityEngine.InputSystem.Layouts
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class InputControlAttribute : Attribute
    {
        public string layout;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisplayStringFormatAttribute : Attribute
    {
        public string formatString { get; }
        public DisplayStringFormatAttribute(string formatString) => this.formatString = formatString;
    }
}

namespace UnityEngine.InputSystem.Utilities
{
    /// <summary>Orders vectors by their length.</summary>
    public struct Vector2MagnitudeComparer : IComparer<Vector2>
    {
        public int Compare(Vector2 x, Vector2 y) => x.sqrMagnitude.CompareTo(y.sqrMagnitude);
    }
}
