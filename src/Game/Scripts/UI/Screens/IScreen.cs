/*
 * Delegate type for a modal screen's result, passed together with a cookie object.
 */
namespace Game.Scripts.UI.Screens
{
    public delegate void OnScreenModalResult(object result, object cookie);
}
