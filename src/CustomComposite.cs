/*
 * Input System binding composite that scales a stick's Vector2 by an axis value and by
 * scaleFactor. It is registered before the first scene loads so that bindings can name it.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.Utilities;
using UnityEngine.InputSystem.Layouts;

[DisplayStringFormat("{multiplier}*{stick}")]
public class CustomComposite : InputBindingComposite<Vector2>
{
    /// <summary>
    /// These ints are part indices that the Input System fills in for the multiplier and stick
    /// parts of a binding.
    /// </summary>
    [InputControl(layout = "Axis")] public int multiplier;
    [InputControl(layout = "Vector2")] public int stick;

    public float scaleFactor = 1;

    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
    static void Initialize()
    {
        InputSystem.RegisterBindingComposite<CustomComposite>();
    }

    public override Vector2 ReadValue(ref InputBindingCompositeContext context)
    {
        // The magnitude comparer picks the largest vector when several controls are bound to the
        // stick part.
        var vector = context.ReadValue<Vector2, Vector2MagnitudeComparer>(stick);
        var multiplierValue = context.ReadValue<float>(multiplier);
        // For stick (0.6, 0.8), multiplier 0.5 and scaleFactor 2, the result is (0.6, 0.8).
        return vector * (multiplierValue * scaleFactor);
    }
}
