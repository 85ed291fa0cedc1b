/*
 * Integer spinner: an int Value held in a dependency property moves by one per step from the Up
 * and Down arrow keys, the mouse wheel over the text box, or left clicks on the up and down areas.
 * Every step refuses to go past MinValue or MaxValue. The text box runs its own path: typed input
 * is filtered by a digit check, each text change is passed on raw through NumChanged, and an empty
 * box is refilled with DefaultValue when it loses focus. Two static brushes, shared by all
 * instances, give the up and down areas their hover highlight.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Text.RegularExpressions;

namespace BaseControl.UserControls
{
    /// <summary>
    /// ucNumericUpDown.xaml 的交互逻辑
    /// </summary>
    public partial class ucNumericUpDown : UserControl
    {
        /// <summary>
        /// 定义委托,数据与状态有关的事件,进行绑定
        /// </summary>
        public event Action<string> NumChanged;
        public ucNumericUpDown()
        {
            InitializeComponent();

        }

        //实例化 2 个 SolidColorBrush 实例，用于表示 2 个不同的颜色。
        public static SolidColorBrush NumericUpDownOver = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#d9f1ff"));
        /// <summary>
        /// Restoring this brush on mouse leave undoes the hover brush set in the MouseEnter
        /// handlers.
        /// </summary>
        public static SolidColorBrush NumericUpDownLeave = new SolidColorBrush(Colors.White);

        private void imgUp_MouseEnter(object sender, MouseEventArgs e)
        {
            // The brush goes on the surrounding grid rather than on the image, so the whole button
            // area lights up.
            gridUp.Background = NumericUpDownOver; //直接使用这个画刷
        }

        private void imgDown_MouseEnter(object sender, MouseEventArgs e)
        {
            gridDown.Background = NumericUpDownOver;
        }

        private void imgUp_MouseLeave(object sender, MouseEventArgs e)
        {
            gridUp.Background = NumericUpDownLeave;
        }

        private void imgDown_MouseLeave(object sender, MouseEventArgs e)
        {
            gridDown.Background = NumericUpDownLeave;
        }


        private void Txt_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The event is null when nothing has subscribed, so this check keeps the call from
            // throwing.
            if (this.NumChanged != null)
            {
                // Subscribers get the unparsed text, which can be empty after the box is cleared.
                this.NumChanged(this.Txt.Text);//当Txt内容改变后，将内容传递给NumChanged
            }
        }
        //只允许数字
        private void Txt_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // IsMatch succeeds if any digit appears anywhere in the text.
            Regex oReg = new Regex("[0-9]+");
            if (!oReg.IsMatch(e.Text))
            {
                // Marking the event handled stops the text box from receiving the input; a
                // keystroke such as "a" or "-" is dropped.
                e.Handled = true;
            }
        }

        /// <summary>
        /// 依赖属性  绑定默认值
        /// </summary>
        public static readonly DependencyProperty DefaultValueProperty = DependencyProperty.Register("DefaultValue", typeof(int), typeof(ucNumericUpDown), new PropertyMetadata(0));
        /// <summary>
        /// 依赖属性  绑定当前值
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(int), typeof(ucNumericUpDown), new PropertyMetadata(0));
        /// <summary>
        /// 依赖属性  绑定最小值
        /// </summary>
        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register("MinValue", typeof(int), typeof(ucNumericUpDown), new PropertyMetadata(0));
        /// <summary>
        /// 依赖属性  绑定最大值
        /// </summary>
        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register("MaxValue", typeof(int), typeof(ucNumericUpDown), new PropertyMetadata(10000));

        /// <summary>
        /// 实际属性  获取或设置当前值
        /// </summary>
        /// <remarks>
        /// Every up and down step checks the bound before moving by one, so Value stays within
        /// MinValue..MaxValue as long as it started there; a value typed into the box is never
        /// clamped.
        /// </remarks>
        public int Value
        {
            get { return (int)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
        /// <summary>
        /// 实际属性  获取或设置默认值
        /// </summary>
        public int DefaultValue
        {
            get { return (int)GetValue(DefaultValueProperty); }
            set { SetValue(DefaultValueProperty, value); }
        }
        /// <summary>
        /// 实际属性  获取或设置最小值
        /// </summary>
        public int MinValue
        {
            get { return (int)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }
        /// <summary>
        /// 实际属性  获取或设置最大值
        /// </summary>
        public int MaxValue
        {
            get { return (int)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        /// <summary>
        /// 按键盘上下键，调整值
        /// </summary>
        private void Txt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Up)
            {
                // For example, with MaxValue 10000, Up at 9999 gives 10000 and Up at 10000 does
                // nothing. Keys other than Up and Down fall through unhandled.
                if (Value < MaxValue) Value++;
            }
            else if (e.Key == Key.Down)
            {
                if (Value > MinValue) Value--;
            }
        }

        private void Txt_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Only the sign of Delta counts, so any wheel notch is a single step; a Delta of zero
            // is treated as downward.
            int num = e.Delta > 0 ? 1 : -1;
            if (num > 0 && Value < MaxValue)
            {
                Value++;
            }
            else if (num < 0 && Value > MinValue)
            {
                Value--;
            }
            // This is set even when a bound blocks the step, so the wheel never reaches an
            // enclosing scroll container.
            e.Handled = true;
        }


        private void Txt_LostFocus(object sender, RoutedEventArgs e)
        {
            // Only null or empty text is replaced. Setting the text raises TextChanged, so
            // NumChanged also reports the default.
            if (String.IsNullOrEmpty(Txt.Text)) Txt.Text = DefaultValue.ToString();
        }

        private void imgUp_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Each press steps once and checks the same bound as the arrow keys and the wheel.
            if (Value < MaxValue) Value++;
        }

        private void imgDown_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // At MinValue, which is 0 unless changed, the press leaves Value as it is.
            if (Value > MinValue) Value--;
        }

        private void imgUp_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

        }

        private void imgDown_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

    }
}
