/*
 * Runs one timed typing lesson on a WPF page and moves between lessons. Page_Loaded and the lesson
 * buttons call LoadSelectedLesson, which sets the time limit, and then LoadLesson, which resets
 * the timers and the report and shows the practice control for the lesson's content type. The
 * first counted key in Page_PreviewKeyDown starts a run stopwatch, an idle stopwatch and a 1 ms
 * DispatcherTimer. Its Dt_Tick handler refreshes the clock and speed, and calls HandleTimeout when
 * time runs out or the lesson is over. HandleTimeout saves the consumed time, records chapter
 * completion or builds the essay report, and shows the result panel, while lesson state is shared
 * through the static LessonList, TypingReport and GlobalVariable.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Typing.Master.Core;
using TypingMaster.utility;
using GlobalVariable = Typing.Master.Core.GlobalVariable;
using TypingMasterUserControl.Controls;

namespace TypingMaster
{
    /// <summary>
    /// Interaction logic for Workbook.xaml
    /// </summary>
    public partial class Workbook : Page
	{
		/// <summary>
		/// Built around the backspace and music checkboxes, the lesson name and the speed header;
		/// its untillCount and typingType feed the result panel in DisplayCharContentResults.
		/// </summary>
		private WorkbookDTO _workbookDTO;
		#region Fields

		private GlobalDatabase _globalDatabase;
		/// <summary>
		/// Set by the first counted key and cleared by LoadLesson; while false, Play and Pause
		/// leave the practice text boxes alone and the next key restarts the run clock from zero.
		/// </summary>
		private bool isTypingStart = false;
		private bool isKeyBoardInstalled = false;
		private double stackPanelHeight;
		private bool IsTimeComplete;
		/// <summary>
		/// Speed header text; LoadSelectedLesson writes it back into lblWordSpeedContent for every
		/// lesson it loads.
		/// </summary>
		public string typingType { get; set; } = " WPM:";
		private List<string> completeChunks = new List<string>();
		public string NextChar { get; set; }
		/// <summary>
		/// Time limit in minutes; selectedTimeInSec is this times 60 and is what Dt_Tick counts
		/// down from.
		/// </summary>
		public int selectedTime { get; set; }
		public int selectedTimeInSec { get; set; }
		public string totalTypedContent = string.Empty;

		/// <summary>
		/// Ticks every millisecond once started (the interval is set in LoadLesson), so the clock
		/// text and timeout check follow the stopwatch closely.
		/// </summary>
		private readonly DispatcherTimer dt = new DispatcherTimer();
		/// <summary>
		/// Run clock: measures typing time for the current lesson and stands still while idle or
		/// paused.
		/// </summary>
		private readonly Stopwatch sw = new Stopwatch();
		/// <summary>
		/// Idle clock: restarted by every counted key; Dt_Tick halts both clocks once it reads 30
		/// seconds.
		/// </summary>
		private readonly Stopwatch notTyping = new Stopwatch();
		/// <summary>
		/// Turns seconds into a fraction of a minute for TimeForCalculation, e.g. 45 s gives 0.75.
		/// </summary>
		private double conversionFactor = 1d / 60;
		#endregion

		#region constructor/load event
		/// <summary>
		/// Wires the essay control's report request and the report's return-to-essay request to the
		/// tab switches at the end of this class.
		/// </summary>
		public Workbook()
		{
			InitializeComponent();
			_workbookDTO = new WorkbookDTO(Constant.ConnectionString, ChkOffBackspace, MusicOnOff, txtLessonName, lblWordSpeedContent);
			_globalDatabase = new GlobalDatabase(Constant.ConnectionString);
			this.ucEssayPractice.ReportClicked += this.OnReportClicked;
			ucTypingReport.OnEssayClicked += OnEssayClicked;
		}

		private void Page_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				ucEssayPractice.NavigationSource = "";
				txtTime.SetCulture("pa-IN");
				// A missing setting counts as checked; otherwise the "True" or "False" stored by
				// ChkOffBackspace_Click decides.
				string offBackspace = _globalDatabase.GetSetting(AllSetting.Backspace.ToString());
				this.ChkOffBackspace.IsChecked = String.IsNullOrEmpty(offBackspace) || Convert.ToBoolean(offBackspace);
				// Shares the checkbox itself through a static field, so readers elsewhere see its
				// live state.
				GlobalDatabase.IsBackSpace = ChkOffBackspace;

				CommonMethod.PageLoadMusicSetting(this.MusicOnOff, Constant.ConnectionString);

				txtTime.Focus();
				stackPanelHeight = spParent.ActualHeight;
				// LoadSelectedLesson must come first so the time limit matches the lesson that
				// LoadLesson then resets and shows.
				LoadSelectedLesson();             
				LoadLesson();

			}
			catch (Exception ex)
			{
				GlobalExtensionMethod.WriteLog("##" + ex.Message, "# Page load #", ex.InnerException?.ToString());
			}


		}

		#endregion

		#region Timer event/Method
		/// <summary>
		/// After 30 idle seconds both clocks stop, and every later tick returns here until a key
		/// restarts the idle clock.
		/// </summary>
		private void Dt_Tick(object sender, EventArgs e)
		{
			// Handle no typing for thirty seconds.
			if (notTyping.Elapsed.Seconds >= 30)
			{
				sw.Stop();
				notTyping.Stop();
				return;
			}

			// Reached after an idle stop once a key has restarted the idle clock; this resumes the
			// run clock and skips one tick.
			if (!sw.IsRunning)
			{
				StartTimers(sw, notTyping);
				return;
			}

			TimeSpan ts = sw.Elapsed;
			TimeSpan remainingTime = TimeSpan.FromSeconds(selectedTimeInSec - ts.TotalSeconds);

			// Update UI with time and speed.
			UpdateUI(ts, remainingTime);

			// TimeSpan components truncate, so any remainder under one second ends the run: 300 s
			// with 299.4 s elapsed leaves 0.6 s, read as 0 minutes and 0 seconds. A finished
			// lesson ends it early too.
			if (remainingTime.Minutes == 0 && remainingTime.Seconds == 0 || LessonList.IsLessonOver)
			{
				HandleTimeout(ts);
			}
		}
		#endregion

		#region Commom method
		/// <summary>
		/// Selects lesson id, or keeps the current one when id is null, then takes the limit from
		/// the setting for the content type: C characters, P essays, W words, anything else the
		/// general selected time. An empty C, P or W setting falls back to the lesson's TotalTime.
		/// Example: WordTime "5" gives 5 minutes and 300 seconds. Without lesson access the limit
		/// keeps its old value.
		/// </summary>
		public void LoadSelectedLesson(int? id = null)
		{
			LessonList.SetNewSelectedLessonID = id ?? LessonList.SelectedLesson.ID;
			
			totalTypedContent = "";
			if (LessonList.HasLessonAccess)
			{
				if (LessonList.SelectedLesson != null)
				{
					string timeValue = null;

					switch (LessonList.SelectedLesson.ContentType)
					{
						case "C":
							timeValue = GlobalVariable.CharTime;
							break;
						case "P":
							timeValue = GlobalVariable.EssayTime;
							break;
						case "W":
							timeValue = GlobalVariable.WordTime;
							break;
						default:
							// This branch never leaves timeValue empty: an unset general time
							// becomes "0", so it skips the TotalTime fallback.
							int selectedTime = GlobalVariable.SelectedTime ?? 0;
							timeValue = selectedTime.ToString();
							break;
					}


					this.selectedTime = string.IsNullOrEmpty(timeValue) ? LessonList.SelectedLesson.TotalTime : Convert.ToInt16(timeValue);
				}
				else
				{
					this.selectedTime = GlobalVariable.SelectedTime ?? 0;
				}

				this.selectedTimeInSec = this.selectedTime * 60;
				lblWordSpeedContent.Content = typingType; // Reset speed header.
			}
		}

		private void StartTimers(Stopwatch sw, Stopwatch notTyping)
		{
			sw.Start();
			notTyping.Start();
		}

		/// <summary>
		/// Shows the remaining time unpadded, e.g. 4 : 5. Speed is recomputed only while the
		/// remaining seconds read 0, 29 or 58, which at a 1 ms tick spans many ticks of that
		/// second; the wrong count is refreshed on every tick.
		/// </summary>
		private void UpdateUI(TimeSpan ts, TimeSpan remainingTime)
		{
			this.txtTime.Text = string.Format("{0} : {1}", remainingTime.Minutes, remainingTime.Seconds);

			if (remainingTime.Seconds % 29 == 0)
			{
				if (LessonList.IsWordsContentType)
				{
					this.lblWordSpeed.Text = CommonMethod.Speed(ts, TypingReport.TotalWordTyped, false);
				}
				else
				{
					this.lblWordSpeed.Text = CommonMethod.Speed(ts, TypingReport.TotalWordTyped, 0);
				}
			}

			this.lblWrongSpeed.Content = WorkbookViewModel.WrongCount;
		}		

		/// <summary>
		/// ConsumedTime keeps minutes:seconds, while TimeForCalculation joins the minutes to the
		/// seconds as a fraction of a minute: 1 min 45 s gives "1" and ".75", read as 1.75. Essay
		/// lessons build their own report; others record the chapter as completed.
		/// </summary>
		private void HandleTimeout(TimeSpan ts)
		{
			CommonMethod.StopTimers(sw, notTyping, dt, ref isTypingStart);

			GlobalVariable.ConsumedTime = string.Format("{0}:{1}", sw.Elapsed.Minutes, sw.Elapsed.Seconds);
			string valueAfterConversion = (sw.Elapsed.Seconds * conversionFactor).ToString(".##");
			GlobalVariable.TimeForCalculation = Convert.ToDouble(string.Format("{0}{1}", sw.Elapsed.Minutes, valueAfterConversion));

			// True only when the clock ran out before the lesson was finished. It selects the
			// result message and makes word lessons ignore keys.
			IsTimeComplete = !LessonList.IsLessonOver; // Set time complete for work with msg.
			if (LessonList.IsEssayLesson)
			{
				if (IsTimeComplete)
				{
					ucEssayPractice.DisplayTimeOver(true); // Update output for report.
				}
				ucEssayPractice.BuildReport();
			}
			else
			{
				UpdateUserCompletion();
			}

			// Called for every lesson, but it does nothing for essays.
			DisplayCharContentResults(ts);

		}
		/// <summary>
		/// Fills the result panel for non-essay lessons with wrong characters, the time limit
		/// rather than time used, the typed total plus the DTO's untillCount, the final speed and
		/// the accuracy. Setting ItemsSource to null first makes the grid rebind even when the same
		/// list object is passed.
		/// </summary>
		private void DisplayCharContentResults(TimeSpan ts)
		{
			if (!LessonList.IsEssayLesson)
			{
				ucButtonPractice.IsEnabled = false; // disable all buttons when time is over.				
				this.lblTotalWrongContent.Content = TypingReport.WrongCharList.Count.ToString() + " CPM";
				this.lblTimeContent.Content = string.Format("{0}{1}", (selectedTime), GlobalCons.MINUTES);
				this.lblTotalTypedContent.Content = (this._workbookDTO.untillCount + TypingReport.TotalWordTyped);
				this.lblSpeedContent.Content = CommonMethod.Speed(ts, TypingReport.TotalWordTyped, true) + this._workbookDTO.typingType.Replace(":", " ");
				this.lblAccuracyContent.Content = CalculateAccuracy() + "%";
				this.CanvasResult.Visibility = Visibility.Visible;

				dgListOfWrongChar.ItemsSource = null;
				dgListOfWrongChar.ItemsSource = TypingReport.WrongCharList;
				HandleSelectedLesson();
			}
		}
		/// <summary>
		/// Adds the lesson's chapter to the user's comma-separated completed list. A single stored
		/// entry starts a list already holding the chapter, which is then added again and dropped
		/// by Distinct. Example: "A" with chapter "B" gives A,B,B, saved as "A,B"; "A,B" with "B"
		/// stays "A,B". A lesson without a chapter changes nothing.
		/// </summary>
		private void UpdateUserCompletion()
		{
			var completed = GlobalDatabase.UserDetail.Completed;
			if (string.IsNullOrEmpty(LessonList.SelectedLesson.Chapter)) return;

			List<string> chapters = !completed.Contains(",") ? new List<string> { completed, LessonList.SelectedLesson.Chapter } : completed.Split(',').ToList();
			chapters.Add(LessonList.SelectedLesson.Chapter);

			// Empty entries are dropped, so with nothing completed yet the chapter is saved alone.
			_globalDatabase.UpdateUserDetail(string.Join(",", chapters.Where(o => o != "").Distinct()));
		}
		/// <summary>
		/// Share of TotalWordTyped not counted as wrong, to two decimals: 50 typed with 5 wrong
		/// gives 90.00.
		/// </summary>
		private string CalculateAccuracy()
		{
			return (((double)(TypingReport.TotalWordTyped - WorkbookViewModel.WrongCount) / TypingReport.TotalWordTyped) * 100).ToString("F2");
		}
		private void HandleSelectedLesson()
		{
			// Expects the label's content to be a TextBlock; the message depends on whether time
			// ran out before the lesson ended.
			var lblMessage = (lblMSG.Content as TextBlock);

			if (IsTimeComplete)
			{
				lblMessage.Text = "**" + GlobalCons.WB_TIME_OVER;

			}
			else
			{
				lblMessage.Text = "**" + GlobalCons.WB_COMPLETE_LSN;

			}
		}
		/// <summary>
		/// Halts the run clock and the ticks before leaving, so no Dt_Tick keeps running for the
		/// abandoned run.
		/// </summary>
		private void Button_Click(object sender, RoutedEventArgs e)
		{
			if (sw.IsRunning)
			{
				sw.Stop();
				dt.Stop();
			}
			this.NavigateTo().Navigate(new Lessons());
		}

		/// <summary>
		/// Marks the key handled, but Page_PreviewKeyDown does not check Handled afterwards, so the
		/// key still starts the timers and reaches the character control.
		/// </summary>
		private void CheckCapsLock(KeyEventArgs e)
		{
			if ((Keyboard.GetKeyStates(Key.Capital) & KeyStates.Toggled) == KeyStates.Toggled)
			{
				MessageBox.Show(GlobalCons.WB_CAPS_ON, GlobalCons.MSG_TYPE_INFO, MessageBoxButton.OK, MessageBoxImage.Warning);
				e.Handled = true;
			}

		}	

		private void BtnNext_Click(object sender, RoutedEventArgs e)
		{
			NextLesson();
		}

		/// <summary>
		/// With permission the next ID always loads. Without it only IDs below 13 advance: 12 goes
		/// to 13, while 13 reloads itself through LoadLesson alone, keeping its time limit.
		/// </summary>
		private void NextLesson()
		{
			if (GlobalVariable.HasPermission)
			{
				LoadSelectedLesson(LessonList.SelectedLesson.ID + 1);
				LoadLesson();
			}
			else
			{
				if (LessonList.SelectedLesson.ID < 13)
				{
					LoadSelectedLesson(LessonList.SelectedLesson.ID + 1);
					LoadLesson();
				}
				else
				{
					LoadLesson();
				}
			}
		}

		/// <summary>
		/// Resets a run: clears the report and flags, halts the clocks, hides the result and every
		/// practice control, then shows the one that matches the content type.
		/// </summary>
		private void LoadLesson()
		{
			#region reset values

			TypingReport.TotalTypedContent = string.Empty;
			LessonList.IsLessonOver = false;
			GlobalDatabase.Music = this.MusicOnOff;
			isTypingStart = false;
			// Stop all timers.
			if (sw.IsRunning)
			{
				sw.Stop();
				dt.Stop();
			}
			// Reset report.
			TypingReport.WrongCharList = new List<MiniSummary>();
			IsTimeComplete = false;
			CanvasResult.Visibility = Visibility.Hidden;
			this.txtTime.Text = "";
			lblWordSpeed.Text = "";
			// Removing before adding keeps a single Dt_Tick handler however often lessons are
			// loaded.
			dt.Tick -= Dt_Tick;
			dt.Tick += Dt_Tick;
			// The timer is not started here; the first counted key or Play starts it.
			dt.Interval = new TimeSpan(0, 0, 0, 0, 1);
			ucButtonPractice.Visibility = Visibility.Hidden;
			ucWordPractice.Visibility = Visibility.Hidden;
			ucEssayPractice.Visibility = Visibility.Hidden;
			ucParagraphPractice.Visibility = Visibility.Hidden;
			DecreaseFont.IsEnabled = false;
			IncreaseFont.IsEnabled = false;
			txtLessonName.Visibility = Visibility.Visible;
			lblWrongSpeed.Content = 0;
			#endregion

			txtLessonName.Text = LessonList.LessonName;
			if (LessonList.IsCharContentType)
			{
				ucButtonPractice.RefreshData(LessonList.SelectedLesson.Content);
				// A null result leaves focus where it was.
				CommonMethod.FindButtonRecursive(ucButtonPractice)?.Focus();

				ucButtonPractice.Visibility = Visibility.Visible;
				ucButtonPractice.KeyboardHighLight((bool)MusicOnOff.IsChecked, "");
				ucParagraphPractice.Visibility = Visibility.Hidden;
			}
			else if (LessonList.IsWordsContentType)
			{
				ucWordPractice.Visibility = Visibility.Visible;
				ucParagraphPractice.Visibility = Visibility.Hidden;
				ucWordPractice.Load();
			}
			else if (LessonList.IsParagraphContentType)
			{
				ucParagraphPractice.Visibility = Visibility.Visible;
				ucParagraphPractice.Load();
				DecreaseFont.IsEnabled = true;
				IncreaseFont.IsEnabled = true;
			}
			else if (LessonList.IsEssayLesson)
			{
				DecreaseFont.IsEnabled = true;
				IncreaseFont.IsEnabled = true;
				ucEssayPractice.Visibility = Visibility.Visible;
				ucEssayPractice.Load();
				NextChar = "Space";
				lblWrongSpeed.Visibility = Visibility.Hidden;
				lblWrongSpeedContent.Visibility = Visibility.Hidden;
				ChkOffBackspace.Visibility = Visibility.Visible;
				BtnNext.IsEnabled = false;
				BtnPrevious.IsEnabled = false;
				txtLessonName.Visibility = Visibility.Hidden;
			}

			TypingReport.ResetTypingReport();
			BtnPlay.Visibility = Visibility.Visible;
			BtnPause.Visibility = Visibility.Hidden;
		}
		#endregion

		#region Control event
		/// <summary>
		/// Lesson 1 has no predecessor: 1 minus 1 is 0, so only a message is shown.
		/// </summary>
		private void BtnPrevious_Click(object sender, RoutedEventArgs e)
		{
			if ((LessonList.SelectedLesson.ID - 1) == 0)
			{
				MessageBox.Show(GlobalCons.WB_LAST_LSN, GlobalCons.MSG_TYPE_INFO, MessageBoxButton.OK, MessageBoxImage.Asterisk);
				return;
			}

			LoadSelectedLesson(LessonList.SelectedLesson.ID - 1);
			LoadLesson();
			if (LessonList.IsWordsContentType)
			{
				ucWordPractice.Load();
			}
		}
		/// <summary>
		/// Reloads the current lesson with its time limit recomputed, starting the run over.
		/// </summary>
		private void BtnRestart_Click(object sender, RoutedEventArgs e)
		{
			LoadSelectedLesson();
			LoadLesson();
			if (LessonList.IsWordsContentType)
			{
				ucWordPractice.Load();
			}
			else if (LessonList.IsEssayLesson)
			{
				ucEssayPractice.Load();
			}
		}

		/// <summary>
		/// Stops all three clocks; with no ticks while paused, the idle limit cannot fire.
		/// </summary>
		private void BtnPause_Click(object sender, RoutedEventArgs e)
		{
			// Stop the stopwatch and disable the timer
			sw.Stop();
			dt.Stop();
			notTyping.Stop();

			BtnPlay.Visibility = Visibility.Visible;
			BtnPause.Visibility = Visibility.Hidden;
			// The text boxes toggle only once a key has started the run, so Play before the first
			// key leaves them enabled.
			if (isTypingStart && LessonList.IsWordsContentType)
			{
				ucWordPractice.ToggleWordsTextBox();
			}
			if (isTypingStart && LessonList.IsEssayLesson)
			{
				ucEssayPractice.ToggleEssayTextBox();
			}
			if (isTypingStart && LessonList.IsParagraphContentType)
			{
				ucParagraphPractice.ToggleParagraphTextBox();
			}
		}

		/// <summary>
		/// Restarting the idle clock keeps paused time from counting toward the 30 second idle
		/// stop. Before the first key, the run clock started here is reset by that key.
		/// </summary>
		private void BtnPlay_Click(object sender, RoutedEventArgs e)
		{
			// Start the stopwatch and enable the timer
			sw.Start();
			dt.Start();
			notTyping.Restart();

			BtnPlay.Visibility = Visibility.Hidden;
			BtnPause.Visibility = Visibility.Visible;
			if (isTypingStart && LessonList.IsWordsContentType)
			{
				ucWordPractice.ToggleWordsTextBox();
			}
			if (isTypingStart && LessonList.IsEssayLesson)
			{
				ucEssayPractice.ToggleEssayTextBox();
			}
			// Character lessons get focus back on the first enabled button whether or not typing
			// has begun.
			if (LessonList.IsCharContentType)
			{
				CommonMethod.FindEnabledButtonRecursive(ucButtonPractice)?.Focus();
			}
			if (isTypingStart && LessonList.IsParagraphContentType)
			{
				ucParagraphPractice.ToggleParagraphTextBox();
			}
		}

		/// <summary>
		/// The returned size reaches only the essay and paragraph controls, the two types for which
		/// LoadLesson enables these buttons.
		/// </summary>
		private void DecreaseFont_Click(object sender, RoutedEventArgs e)
		{
			int updatedSize = CommonMethod.DecreaseFontSize(Constant.ConnectionString);
			if (LessonList.IsEssayLesson)
			{
				ucEssayPractice.UpdateFont(updatedSize);
			}
			if (LessonList.IsParagraphContentType)
			{
				ucParagraphPractice.UpdateFont(updatedSize);
			}

		}

		private void IncreaseFont_Click(object sender, RoutedEventArgs e)
		{
			int updatedSize = CommonMethod.IncreaseFontSize(Constant.ConnectionString);
			if (LessonList.IsEssayLesson)
			{
				ucEssayPractice.UpdateFont(updatedSize);
			}
			if (LessonList.IsParagraphContentType)
			{
				ucParagraphPractice.UpdateFont(updatedSize);
			}
		}

		private void MusicOnOff_Click(object sender, RoutedEventArgs e)
		{
			CommonMethod.MusicOnOff(MusicOnOff, Constant.ConnectionString);
		}
		#endregion

		private void RtbUserContent_Loaded(object sender, RoutedEventArgs e)
		{
			isKeyBoardInstalled = CommonMethod.IsKeyBoardInstalled("pa");
		}




		/// <summary>
		/// Stores "True" or "False", the form Page_Loaded reads back with Convert.ToBoolean.
		/// </summary>
		private void ChkOffBackspace_Click(object sender, RoutedEventArgs e)
		{
			_globalDatabase.SaveSetting(AllSetting.Backspace, this.ChkOffBackspace.IsChecked.Value.ToString());
		}

		/// <summary>
		/// Escape always leaves for the lesson list. Other keys pass, in order, the ignored-key
		/// check, the backspace block outside essays and the Caps Lock warning before the run
		/// starts or goes on.
		/// </summary>
		private void Page_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			#region
			if (e.Key == Key.Escape)
			{
				CommonMethod.StopTimers(sw, notTyping, dt, ref isTypingStart);
				this.NavigateTo().Navigate(new Lessons());
				return;
			}

			// Handle ignored keys
			if (IsKeyIgnored(e))
			{
				e.Handled = true;
				return;
			}

			// Handle backspace for non-essay lessons
			if (e.Key == Key.Back && !LessonList.IsEssayLesson)
			{
				e.Handled = true;
				return;
			}

			// Check for Caps Lock keystrokes.
			CheckCapsLock(e);

			// Start timers
			if (!isTypingStart)
			{
				this.BtnPlay.Visibility = Visibility.Hidden;
				this.BtnPause.Visibility = Visibility.Visible;
				notTyping.Start();
				sw.Reset();
				sw.Start();
				dt.Start();
				isTypingStart = true;
			}

			// Every counted key puts the idle clock back to zero.
			notTyping.Restart();

			// Handle character content type
			if (LessonList.IsCharContentType)
			{
				ucButtonPractice.HandleKeyDown(e);
				ucButtonPractice.KeyboardHighLight((bool)MusicOnOff.IsChecked, e.Key.ToString());
			}
			#endregion
		}

		private bool IsKeyIgnored(KeyEventArgs e)
		{
			// Shift and Alt alone neither start the timers nor count as typing. With Alt down, WPF
			// reports Key.System and puts the real key in SystemKey. Once a lesson is over, or
			// time is over in a word lesson, every key is swallowed.
			return e.Key == Key.LeftShift || e.Key == Key.RightShift ||
				   e.Key == Key.LeftAlt || e.Key == Key.RightAlt ||
				   e.SystemKey == Key.LeftAlt || e.SystemKey == Key.RightAlt || LessonList.IsLessonOver ||
				   (LessonList.IsWordsContentType && IsTimeComplete);
		}

		/// <summary>
		/// LoadLesson, reached through NextLesson, already clears the flag and hides the panel, and
		/// the two lines after it do the same again.
		/// </summary>
		private void btnReportYes_Click(object sender, RoutedEventArgs e)
		{
			NextLesson();
			IsTimeComplete = false;
			CanvasResult.Visibility = Visibility.Hidden;
		}

		/// <summary>
		/// Retries the same lesson with its time limit recomputed; the word control is reloaded
		/// whatever the lesson type.
		/// </summary>
		private void btnReportNo_Click(object sender, RoutedEventArgs e)
		{
			LoadSelectedLesson();
			LoadLesson();
			ucWordPractice.Load();
			IsTimeComplete = false;
			CanvasResult.Visibility = Visibility.Hidden;
		}
		/// <summary>
		/// Tab 1 holds the typing report, which tbWorkbook_SelectionChanged loads on selection.
		/// </summary>
		private void OnReportClicked(object sender, EventArgs e)
		{
			tbWorkbook.SelectedIndex = 1;
		}
		/// <summary>
		/// Marks that the essay is opened from the report before returning to tab 0.
		/// </summary>
		private void OnEssayClicked(object sender, EventArgs e)
		{
			ucEssayPractice.NavigationSource = "Report";
			tbWorkbook.SelectedIndex = 0;
		}

		/// <summary>
		/// Reloads the report every time tab 1 becomes selected, so it is rebuilt on each visit.
		/// </summary>
		private void tbWorkbook_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (tbWorkbook.SelectedIndex == 1)
			{
				ucTypingReport.Load();
			}
		}
	}
}
