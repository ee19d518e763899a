// Stand-in for the Behavior<T> of the Blend SDK's System.Windows.Interactivity, which no registry
// serves: only what the program calls.
namespace System.Windows.Interactivity
{
    public abstract class Behavior<T> : DependencyObject where T : DependencyObject
    {
        protected T AssociatedObject { get; private set; }

        protected virtual void OnAttached()
        {
        }

        /// <summary>
        /// Attaches the behavior to dependencyObject, which must be a T.
        /// </summary>
        public void Attach(DependencyObject dependencyObject)
        {
            AssociatedObject = (T) dependencyObject;
            OnAttached();
        }
    }
}
