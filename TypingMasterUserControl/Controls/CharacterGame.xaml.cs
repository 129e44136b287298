/*
 * Runs a falling-balloon typing game. A spawn timer adds small balloon canvases, each labelled
 * with a random character from LessonList.SelectedGameChar, above the play area. A move timer
 * pushes every balloon down each tick and counts a miss when one passes the bottom; ten misses end
 * the round. Each key press pops the first balloon whose label matches and counts a hit. The two
 * sliders set the timer intervals, which are read only when the start button creates the timers,
 * and Exit stops both timers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;
using Typing.Master.Core;

namespace TypingMasterUserControl.Controls
{
    public partial class CharacterGame : UserControl
    {
        private DispatcherTimer _gameTimer;
        private DispatcherTimer _addBalloonTimer;
        /// <summary>
        /// Holds the live balloons in spawn order, mirroring the balloon children of GameCanvas;
        /// every removal updates both.
        /// </summary>
        private List<Canvas> _balloons = new List<Canvas>();
        private Random _random = new Random();
        private int _missedCount;
        private int _typedCount;
        /// <summary>
        /// Timer multipliers derived from the sliders, where a higher slider value gives a smaller
        /// number and so a shorter interval.
        /// </summary>
        private int ballonAddSpeed;
        private int ballonMoveSpeed;
        public event EventHandler ExitClicked;

        public CharacterGame()
        {
            InitializeComponent();
            // Key events from the focused GameCanvas bubble up to this handler.
            this.KeyDown += new KeyEventHandler(CharacterGame_KeyDown);
        }

        private void AddNewBalloon(object sender, EventArgs e)
        {
            // Picks a uniformly random character, so the game needs a non-empty SelectedGameChar.
            char nextchar = LessonList.SelectedGameChar[_random.Next(LessonList.SelectedGameChar.Count())];

            Canvas canvas = new Canvas();
            canvas.Height = 130;

            Ellipse mainEllipse = new Ellipse()
            {
                Fill = new SolidColorBrush(Color.FromArgb(255, (byte)_random.Next(60, 256), (byte)_random.Next(60, 256), (byte)_random.Next(60, 256))),
                Width = 50,
                Height = 70
            };
            // Child order matters: the label TextBlock must be added fourth so the key handler can
            // find it at Children[3].
            canvas.Children.Add(mainEllipse);

            Ellipse smallEllipse = new Ellipse()
            {
                Fill = Brushes.Black,
                Width = 15,
                Height = 6
            };
            Canvas.SetTop(smallEllipse, 70);
            Canvas.SetLeft(smallEllipse, 18);
            canvas.Children.Add(smallEllipse);

            Path waveLine = new Path()
            {
                Stroke = Brushes.Black,
                Height = 28,
                StrokeThickness = 1.5,
                Stretch = Stretch.Fill,
                Data = Geometry.Parse("M 37.5,127.5 C 26.25,150 48.75,150 37.5,187.5")
            };
            Canvas.SetTop(waveLine, 73);
            Canvas.SetLeft(waveLine, 22.5);
            canvas.Children.Add(waveLine);

            TextBlock textBlock = new TextBlock()
            {
                Text = nextchar.ToString(),
                FontSize = 22,
                Background = Brushes.Transparent,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };
            Canvas.SetTop(textBlock, 20);
            Canvas.SetLeft(textBlock, 17.25);
            canvas.Children.Add(textBlock);

            // The left edge keeps a 75-unit margin from the right side, which is wider than the
            // 50-unit balloon.
            double randomLeft = _random.Next(0, (int)(GameCanvas.Width - 75));
            // Starting at -150 places the 130-high balloon fully above the visible area, so it
            // drifts in from the top.
            Canvas.SetTop(canvas, -150);
            Canvas.SetLeft(canvas, randomLeft);
            GameCanvas.Children.Add(canvas);
            _balloons.Add(canvas);
        }

        private void MoveBalloonsDown(object sender, EventArgs e)
        {
            // Walking backwards lets RemoveAt drop a balloon without skipping the one that shifts
            // into its index.
            for (int i = _balloons.Count - 1; i >= 0; i--)
            {
                Canvas balloon = _balloons[i];
                double newTop = Canvas.GetTop(balloon) + 2;
                Canvas.SetTop(balloon, newTop);

                // A balloon counts as missed only once its top edge passes the canvas's rendered
                // height.
                if (newTop > GameCanvas.ActualHeight)
                {
                    GameCanvas.Children.Remove(balloon);
                    _balloons.RemoveAt(i);
                    _missedCount++;
                    MissedCountLabel.Content =GlobalCons.MISSED + $" : {_missedCount}";
                    if (_missedCount >= 10)
                    {
                        // Timers are stopped before the modal message box so no balloons move or
                        // spawn while it is open.
                        Exit();
                        var result = MessageBox.Show(GlobalCons.GAME_OVER_MSG, GlobalCons.MSG_TYPE_INFO, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        if (result == MessageBoxResult.OK)
                        {
                            btnStartButton.IsEnabled = true;
                            slBallonAddSpeed.IsEnabled = true;
                            slSpeed.IsEnabled = true;
                            _missedCount = 0;
                            MissedCountLabel.Content = GlobalCons.MISSED + $" : {_missedCount}";
                            GameCanvas.Children.Clear();
                            _balloons.Clear();
                            // The list was just cleared, so the loop must stop rather than index
                            // into it.
                            break;
                        }
                    }
                }
            }
        }

        private void CharacterGame_KeyDown(object sender, KeyEventArgs e)
        {
            // The third argument and FormalCons.NextCharValue are passed through as they stand;
            // only the returned Value is compared with balloon labels.
            KeyValuePair<string, string> keyValue = CommonMethod.GetKeyNameAndValue(e, FormalCons.NextCharValue, false);
            for (int i = 0; i < _balloons.Count; i++)
            {
                Canvas balloon = _balloons[i];

                // Matches against the oldest balloon first, so with two balloons showing the same
                // letter the earlier one is popped.
                if (((TextBlock)balloon.Children[3]).Text == keyValue.Value)
                {
                    _typedCount++;
                    TotalCountLabel.Content = GlobalCons.TYPED_CHARACTERS + $" : {_typedCount}";
                    GameCanvas.Children.Remove(balloon);
                    _balloons.RemoveAt(i);
                    // Only one balloon is popped per key press, and breaking also avoids reading
                    // indices shifted by RemoveAt.
                    break;
                }
            }
        }

        private void gbPlayArea_Loaded(object sender, RoutedEventArgs e)
        {
            GameCanvas.Width = gbPlayArea.RenderSize.Width;
            GameCanvas.Height = gbPlayArea.RenderSize.Height;

            // Inverts the slider so its maximum gives the smallest multiplier, for example maximum
            // 10 and value 3 give 10 - 2 = 8.
            ballonMoveSpeed = (int)slSpeed.Maximum - ((int)slSpeed.Value - 1);
            ballonAddSpeed = (int)slBallonAddSpeed.Maximum - ((int)slBallonAddSpeed.Value - 1);
        }

        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Slider slider = (Slider)sender;
            tbSliderValue.Text = ((int)slider.Value).ToString();
            // For example, with maximum 10 and value 3 this gives 10 - 2 = 8, which becomes a 16
            // ms move interval at start.
            int sliderVal = (int)(slider.Maximum - ((int)slider.Value - 1));
            // Clamps a zero result to 1 so the timer interval never becomes zero.
            sliderVal = sliderVal == 0 ? 1 : sliderVal;
            ballonMoveSpeed = sliderVal;
        }

        private void RoundButton_Click(object sender, RoutedEventArgs e)
        {
            BeginButtonPressAnimation((Button)sender);
            // A new round starts only when no move timer is running, so clicks during play just
            // refocus the canvas.
            if (_gameTimer == null || !_gameTimer.IsEnabled)
            {
                // Start the game timer
                _gameTimer = new DispatcherTimer();
                // Each tick moves every balloon 2 units, so a smaller multiplier makes balloons
                // fall faster.
                _gameTimer.Interval = TimeSpan.FromMilliseconds(ballonMoveSpeed * 2);
                _gameTimer.Tick += MoveBalloonsDown;
                _gameTimer.Start();

                // Start the timer for adding new balloons
                _addBalloonTimer = new DispatcherTimer();
                // For example, a multiplier of 7 spawns a balloon every 1400 ms.
                _addBalloonTimer.Interval = TimeSpan.FromMilliseconds(ballonAddSpeed * 200);
                _addBalloonTimer.Tick += AddNewBalloon;
                _addBalloonTimer.Start();

                _missedCount = 0;
                MissedCountLabel.Content = GlobalCons.MISSED + $" : {_missedCount}";
                GameCanvas.Children.Clear();
                _balloons.Clear();
                // The start button and both sliders stay disabled until game over re-enables them,
                // so the intervals cannot change mid-round.
                btnStartButton.IsEnabled = false;

                _typedCount = 0;
                TotalCountLabel.Content = GlobalCons.TYPED_CHARACTERS + $" : {_typedCount}";
                slBallonAddSpeed.IsEnabled = false;
                slSpeed.IsEnabled = false;
            }
            // Keyboard focus must sit on the canvas for typed keys to reach CharacterGame_KeyDown.
            GameCanvas.Focus();
        }

        private void RoundButton_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            BeginButtonPressAnimation((Button)sender);
        }

        private void BeginButtonPressAnimation(Button button)
        {
            // Find the storyboard defined in the resources
            Storyboard buttonPressAnimation = (Storyboard)FindResource("ButtonPressAnimation");
            // Begin the animation
            buttonPressAnimation.Begin(button);
        }

        private void slBallonAddSpeed_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Slider slider = (Slider)sender;
            tbBallonAddValue.Text = ((int)slider.Value).ToString();
            // Unlike the move slider, this formula has no +1 offset, so maximum 10 and value 3
            // give 7.
            int sliderVal = (int)slider.Maximum - ((int)slider.Value);
            sliderVal = sliderVal == 0 ? 1 : sliderVal;
            ballonAddSpeed = sliderVal;
        }

        private void btnRestart_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            BeginButtonPressAnimation((Button)sender);
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            BeginButtonPressAnimation((Button)sender);
            Exit();
            // Lets the host react after the timers have stopped; balloons are left on the canvas.
            ExitClicked.Invoke(this, EventArgs.Empty);
        }

        private void Exit()
        {
            // Both timers are created together at start, so checking one covers the other.
            if (_gameTimer != null)
            {
                _gameTimer.Stop();
                _addBalloonTimer.Stop();
            }
        }
    }
}
