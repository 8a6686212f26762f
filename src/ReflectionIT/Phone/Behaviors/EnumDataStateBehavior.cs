/*
 * A behavior that drives the attached control's visual states from a bound value. Whenever the
 * value changes, or the control finishes loading, the control goes to the state named by the
 * value's string form, so an enum value Correct selects the state "Correct".
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace ReflectionIT.Phone.Behaviors
{
  /// <summary>
  /// Behavior that moves the associated control to the visual state named after the bound value
  /// </summary>
  public class EnumDataStateBehavior : Behavior<Control>
  {
    public EnumDataStateBehavior() : base()
    {
      this.UseTransitions = true;
    }

    public bool UseTransitions { get; set; }

    protected override void OnAttached()
    {
      base.OnAttached();

      // The bound value may arrive before the control has loaded, so the state is applied again on
      // Loaded.
      this.AssociatedObject.Loaded += this.AssociatedObject_Loaded;
    }

    protected override void OnDetaching()
    {
      base.OnDetaching();

      this.AssociatedObject.Loaded -= this.AssociatedObject_Loaded;
    }

    private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
    {
      this.UpdateVisualState();
    }

    [CustomPropertyValueEditor(CustomPropertyValueEditor.PropertyBinding)]
    public object Binding
    {
      get { return GetValue(BindingProperty); }
      set { SetValue(BindingProperty, value); }
    }

    public static readonly DependencyProperty BindingProperty =
        DependencyProperty.Register("Binding", typeof(object), typeof(EnumDataStateBehavior), new PropertyMetadata(null, new PropertyChangedCallback(OnBindingPropertyChanged)));


    /// <summary>
    /// The last value set through the binding, kept so that Loaded can apply it again.
    /// </summary>
    private object StateValue { get; set; }

    private static void OnBindingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      EnumDataStateBehavior item = d as EnumDataStateBehavior;
      if (item != null)
      {
        item.StateValue = e.NewValue;
        item.UpdateVisualState();
      }
    }

    private void UpdateVisualState()
    {
      // Nothing happens while no control is attached or the value is null, so the control keeps
      // its current state.
      if (this.AssociatedObject != null && this.StateValue != null)
      {
        VisualStateManager.GoToState(this.AssociatedObject, this.StateValue.ToString(), this.UseTransitions);
      }
    }
  }
}
