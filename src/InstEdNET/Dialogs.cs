/*
 * Collects the settings for building a new source tree from an installer package, then runs the
 * build on a background thread behind a modal progress window. BuildSrcTreeDlg takes the source
 * and target roots and three options. It checks that the source folder exists and creates the
 * target folder before it closes with a true result. MsiFileExtractorBroker walks the rows of the
 * package's File table on a BackgroundWorker. Each row's outcome goes to a ProgressWindow as a
 * pair of text lines, and the window's Cancel button asks the worker to stop. After the run,
 * new_source_tree_root hands the target folder back only when the build finished and that option
 * was chosen.
 */
using Microsoft.VisualC; // for StringUTF16Marshaler
using System;
using System.IO;
using System.ComponentModel;
using System.Linq; 
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Interop;
using Microsoft.Win32;
using BitmapInterop;
using COMPONENT_INDEX = System.String;
using ASSIGNED_BIT_POSITION = System.UInt32;
using ASSIGNED_BIT_POSITION_MASK = System.UInt32;
using DIRECTORY_INDEX = System.String;
using BUILD_FILE_INFORMATION_TABLE_INDEX = System.String;
using DISK_ID_INDEX = System.String;
using FILENAME_TEXT = System.String;
using HTMLHELP_INDEX_STRING_INDEX = System.String;
using PATCH_REFERENCES_INDEX = System.String;
using PROPERTY_INDEX = System.String;
using FILE_SEQUENCE_NUMBER = System.UInt32;
using SOURCE_TREE_INDEX = System.String;
using EDITABLE_STREAM_INDEX = System.UInt32;
using _TCHAR = System.Char;
using BYTE = System.Byte;
using WORD = System.UInt16;
using SHORT = System.Int16;
using DWORD = System.UInt32;
using UINT = System.UInt32;
using uint64 = System.UInt64;
using INT64 = System.Int64;
using BOOL = System.Int32;
using LPTSTR = System.String;
using ValType = System.UInt32;
using MsiColumnType = System.UInt16;
using MsiAttribute = System.UInt16;
using FOLDER_INDEX = System.String;
using CUSTOMACTION_INDEX = System.String;
using ControlType = System.String;
using ActionName = System.String;
using INT = System.Int32;
using MSIHANDLE = System.UInt32;
using MSIDBERROR = System.UInt32;
using FEATURE_INDEX = System.String;
using CONTROL_INDEX = System.String;
using LANGUAGE_TEXT = System.String;
using MsiTransformErrors = System.UInt32;
using MSIDBSTATE = System.UInt32;
using OLECHAR = System.Char;
using STREAM_INDEX = System.UInt32;
using MEDIA_INDEX = System.String;
using CLSID = System.String;


        namespace InstEdNET
        {
            // This class just centralizes the notion of what our commands are.
            internal class Commands
            {
                /// <summary>
                /// The underscore in each text marks the access-key letter, so X for Explore and B
                /// for Build Cab; the second argument is the command's name and Commands is its
                /// owner type.
                /// </summary>
                public static RoutedUICommand Explore = new RoutedUICommand("E_xplore", "Explore", typeof(Commands));
                public static RoutedUICommand BuildCab = new RoutedUICommand("_Build Cab", "Build", typeof(Commands));
            }

            // ProgressWindow - shows the progress of a background operation
            internal class ProgressWindow : Window
            {
                /// <summary>
                /// These fields are public because the broker writes to them from its progress and
                /// completion handlers. OK stays disabled until the worker ends.
                /// </summary>
                public Button ok_btn;
                public Button cancel_btn;
                public ProgressBar pb;
                public TextBox lbl1;
                public TextBox lbl2;

                /// <summary>
                /// The window never stops any work itself. Cancel is wired to the caller's
                /// cancel_handler, and OnClosing also routes the window's own close through that
                /// handler.
                /// </summary>
                public ProgressWindow(RoutedEventHandler cancel_handler)
            {
		        // The same two colours are used in BuildSrcTreeDlg. With an angle of 0 the
		        // gradient runs horizontally from dk to lt.
		        Color lt = Color.FromArgb(0xff, 0xf3, 0xf6, 0xfb);
		        Color dk = Color.FromArgb(0xff, 0xe9, 0xec, 0xfA);
                Background = new LinearGradientBrush(dk,lt,0);

                StackPanel sp = new StackPanel();
                sp.Orientation = Orientation.Vertical;
                sp.HorizontalAlignment= HorizontalAlignment.Stretch;
                sp.VerticalAlignment= VerticalAlignment.Top;

                    // The broker puts the current action in lbl1 and its detail in lbl2, such as a
                    // destination path or an error message. MinLines 2 with wrapping keeps long
                    // paths visible.
                    lbl1 = new TextBox();
                    lbl1.HorizontalAlignment = HorizontalAlignment.Stretch;
                    lbl1.MinLines = 2;
                    lbl1.TextWrapping = TextWrapping.Wrap;
                    lbl1.Margin= new Thickness(4.0);
                    lbl2 = new TextBox();
                    lbl2.HorizontalAlignment = HorizontalAlignment.Stretch;
                    lbl2.MinLines = 2;
                    lbl2.TextWrapping = TextWrapping.Wrap;
                    lbl2.Margin = new Thickness(4.0);
                    sp.Children.Add(lbl1);
                    sp.Children.Add(lbl2);
                    // The ProgressBar keeps its default range of 0 to 100, which matches the
                    // percentages the worker reports.
                    pb = new ProgressBar();
                    pb.Height= 20;
                    pb.Margin = new Thickness(4.0);
                    sp.Children.Add(pb);

                /* The last bit of UI is just the OK and CANCEL buttons. */
                StackPanel okcancel = new StackPanel();
                okcancel.Orientation = Orientation.Horizontal;
                okcancel.HorizontalAlignment = HorizontalAlignment.Center;
                    ok_btn = new Button();
                    ok_btn.Content = "OK";
                    ok_btn.IsDefault = true;
                    ok_btn.Click += new RoutedEventHandler(this.OnOK);
                    // OK starts disabled, and that is the state in which OnClosing refuses to
                    // close. OnComplete enables it when the worker ends.
                    ok_btn.IsEnabled = false;
                    ok_btn.MinWidth = 70;
                    ok_btn.Margin = new Thickness(4.0);
                    okcancel.Children.Add(ok_btn);

                    cancel_btn = new Button();
                    cancel_btn.Content = "Cancel";
                    // Cancel is not marked IsCancel, so Escape does not click it. A close through
                    // the title bar reaches the handler through OnClosing instead.
                    cancel_btn.Click += cancel_handler;
                    cancel_btn.MinWidth = 70;
                    cancel_btn.Margin = new Thickness(4.0);
                    okcancel.Children.Add(cancel_btn);
                    sp.Children.Add(okcancel);

                Content = sp;

		        // The window should be sized in a rational way.
		        Width =  400;
		        // 200 is only the starting height. OnActivated switches to sizing by content
		        // height, while the width stays at 400.
		        Height = 200;
            }


                public virtual void OnOK(object sender, RoutedEventArgs e)
                {
                    // This returns true from the broker's ShowDialog. OnClosing lets the close
                    // through because OK can only be clicked after it has been enabled.
                    DialogResult = true;
                    Close();
                }

                protected override void OnActivated(EventArgs e)
                {
                    // Height now follows the text boxes, so a wrapped multi-line message grows the
                    // window instead of being clipped.
                    SizeToContent = SizeToContent.Height;
                }
                /// <summary>
                /// Closing is allowed only once OK is enabled, which happens when the worker
                /// finishes. While the work is still running and Cancel is enabled, closing the
                /// window is turned into a Cancel click and the close is refused. When both buttons
                /// are disabled, meaning cancel was requested but the worker has not finished yet,
                /// the close is refused too.
                /// </summary>
                protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
                {
                    if (ok_btn.IsEnabled == true)
                    {
                        base.OnClosing(e);
                    }
                    else if (cancel_btn.IsEnabled == true)
                    {
                        // Raising Click runs the cancel handler, which is the broker's OnCancel.
                        // That handler asks the worker to stop and disables Cancel, so a second
                        // close attempt falls into the last branch.
                        cancel_btn.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                        e.Cancel = true;
                    }
                    else
                    {
                        // Cancel was asked for; the close waits until OnComplete enables OK.
                        e.Cancel = true;
                    }
                }
            }

            // BuildSrcTree dialog - -p and -ps command line options
            internal class BuildSrcTreeDlg : Window
            {
                /// <summary>
                /// The caller reads these public fields after ShowDialog returns true. The browse
                /// and dialog buttons stay private.
                /// </summary>
                public TextBox tbSrcSrcTree;
                public TextBox tbDstSrcTree;
                public CheckBox cbFailOnErrors;
                public CheckBox cbUseNewSourceTree;
                public CheckBox cbSwapFilenameLength;

                Button btnBrowseSrcSrcTree;
                Button btnBrowseDstSrcTree;
                Button ok_btn;
                Button cancel_btn;

                /// <summary>
                /// The two strings pre-fill the folder boxes. using_short_names only decides the
                /// wording of the filename-length checkbox.
                /// </summary>
                public BuildSrcTreeDlg(string src_src_tree,
                                       string dst_src_tree,
                                       [MarshalAs(UnmanagedType.U1)]
                                       bool using_short_names)
                    : base()
                {
                    Title = "Build Source Tree";
                    Color lt = Color.FromArgb(0xff, 0xf3, 0xf6, 0xfb);
                    Color dk = Color.FromArgb(0xff, 0xe9, 0xec, 0xfA);
                    Background = new LinearGradientBrush(dk, lt, 0);

                    StackPanel sp = new StackPanel();
                    sp.Orientation = Orientation.Vertical;
                    sp.HorizontalAlignment = HorizontalAlignment.Stretch;
                    sp.VerticalAlignment = VerticalAlignment.Top;
                    sp.Margin = new Thickness(4.0);

                    // This dialog is simple, good candidate for an Expander control.
                    string help = "This dialog allows you to build a new source tree from the msi, or to update an existing tree.";
                    help += Environment.NewLine + "The files are extracted from the cabinets, or copied from the existing source tree according to the compression flags.";
                    help += Environment.NewLine + "Specifying the same folder for source and target has the effect of extracting all the compressed files into the source tree.";
                    help += Environment.NewLine + "This operates only on the file system. It makes no changes to the File table or Summary Information Stream compression flags.";
                    // The Expander starts collapsed, so the help text stays hidden until the user
                    // opens it.
                    Expander exp= new Expander();
                    exp.Content= help;
                    exp.Header= "Help";
                    sp.Children.Add(exp);

                    Label lblNote = new Label();
                    lblNote.Content = "This operation may overwrite existing files in the new source tree!";
                    lblNote.Margin = new Thickness(1.0);
                    lblNote.Foreground = Brushes.Red;
                    sp.Children.Add(lblNote);

                    Label lbl = new Label();
                    lbl.Content = "Existing source tree root:";
                    lbl.Margin = new Thickness(1.0);
                    sp.Children.Add(lbl);

                    StackPanel spSrc = new StackPanel();
                    spSrc.Orientation = Orientation.Horizontal;
                    spSrc.HorizontalAlignment = HorizontalAlignment.Stretch;
                    spSrc.VerticalAlignment = VerticalAlignment.Top;
                    tbSrcSrcTree = new TextBox();
                    tbSrcSrcTree.HorizontalAlignment = HorizontalAlignment.Stretch;
                    tbSrcSrcTree.Margin = new Thickness(4.0);
                    tbSrcSrcTree.Text = src_src_tree;
                    ToolTip tooltip = new ToolTip();
                    tooltip.Content = "Specify the location where external files and cabs will be retrieved from when building the new source tree.";
                    tbSrcSrcTree.ToolTip = tooltip;
                    ScrollViewer scrollViewer = new ScrollViewer();
                    scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
                    scrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
                    scrollViewer.Content = tbSrcSrcTree;
                    spSrc.Children.Add(scrollViewer);
                    btnBrowseSrcSrcTree = new Button();
                    btnBrowseSrcSrcTree.HorizontalAlignment = HorizontalAlignment.Right;
                    btnBrowseSrcSrcTree.Margin = new Thickness(4.0);
                    Image image = new Image();
                    // folder.ico is looked up in the folder of the assembly that called this
                    // constructor. It is not looked up relative to the current directory.
                    image.Source = new BitmapImage(new Uri(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetCallingAssembly().Location), "folder.ico"), UriKind.RelativeOrAbsolute));
                    btnBrowseSrcSrcTree.Content = image;
                    btnBrowseSrcSrcTree.Click += new RoutedEventHandler(OnBrowseSrcSrc);
                    tooltip = new ToolTip();
                    tooltip.Content = "Browse for the source folder root";
                    btnBrowseSrcSrcTree.ToolTip = tooltip;
                    spSrc.Children.Add(btnBrowseSrcSrcTree);

                    sp.Children.Add(spSrc);

                    lbl = new Label();
                    lbl.Content = "New source tree root:";
                    lbl.Margin = new Thickness(1.0);
                    sp.Children.Add(lbl);

                    StackPanel spDst = new StackPanel();
                    spDst.Orientation = Orientation.Horizontal;
                    spDst.HorizontalAlignment = HorizontalAlignment.Stretch;
                    spDst.VerticalAlignment = VerticalAlignment.Top;
                    tbDstSrcTree = new TextBox();
                    tbDstSrcTree.HorizontalAlignment = HorizontalAlignment.Stretch;
                    tbDstSrcTree.Margin = new Thickness(4.0);
                    tbDstSrcTree.Text = dst_src_tree;
                    tooltip = new ToolTip();
                    tooltip.Content = "Specify the location where a new copy of the source tree will be built.";
                    tbDstSrcTree.ToolTip = tooltip;
                    spDst.Children.Add(tbDstSrcTree);
                    btnBrowseDstSrcTree = new Button();
                    btnBrowseDstSrcTree.HorizontalAlignment = HorizontalAlignment.Right;
                    btnBrowseDstSrcTree.Margin = new Thickness(4.0);
                    image = new Image();
                    image.Source = new BitmapImage(new Uri(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetCallingAssembly().Location), "folder.ico"), UriKind.RelativeOrAbsolute));
                    btnBrowseDstSrcTree.Content = image;
                    btnBrowseDstSrcTree.Click += new RoutedEventHandler(OnBrowseDstSrc);
                    tooltip = new ToolTip();
                    tooltip.Content = "Browse for the destination folder root";
                    btnBrowseDstSrcTree.ToolTip = tooltip;
                    spDst.Children.Add(btnBrowseDstSrcTree);

                    sp.Children.Add(spDst);

                    this.cbFailOnErrors = new CheckBox();

                    cbFailOnErrors.Content = "Abort if errors are encountered";
                    cbFailOnErrors.Margin = new Thickness(4.0);
                    // Aborting on errors is the default. The other defaults are to keep the
                    // current filename lengths and to switch to the new tree.
                    cbFailOnErrors.IsChecked = true;
                    sp.Children.Add(cbFailOnErrors);

                    cbSwapFilenameLength = new CheckBox();
                    // When using_short_names is true the checkbox reads "The new source tree
                    // should use long filenames instead of short."; when it is false the two words
                    // are swapped.
                    string sShortLong = using_short_names ? "short" : "long";
                    string sLongShort = using_short_names ? "long" : "short";
                    cbSwapFilenameLength.Content = String.Format("The new source tree should use {0} filenames instead of {1}.", sLongShort, sShortLong);
                    cbSwapFilenameLength.Margin = new Thickness(4.0);
                    cbSwapFilenameLength.IsChecked = false;
                    sp.Children.Add(cbSwapFilenameLength);

                    this.cbUseNewSourceTree = new CheckBox();
                    cbUseNewSourceTree.Content = "File Manager should use the new source tree when complete.";
                    cbUseNewSourceTree.Margin = new Thickness(4.0);
                    cbUseNewSourceTree.IsChecked = true;
                    sp.Children.Add(cbUseNewSourceTree);

                    // ---
                    StackPanel okcancel = new StackPanel();
                    okcancel.Orientation = Orientation.Horizontal;
                    okcancel.HorizontalAlignment = HorizontalAlignment.Center;
                    ok_btn = new Button();
                    ok_btn.Content = "OK";
                    ok_btn.IsDefault = true;
                    ok_btn.Click += new RoutedEventHandler(this.OnOK);
                    ok_btn.MinWidth = 70;
                    ok_btn.Margin = new Thickness(4.0);
                    okcancel.Children.Add(ok_btn);

                    cancel_btn = new Button();
                    cancel_btn.Content = "Cancel";
                    cancel_btn.MinWidth = 70;
                    cancel_btn.Margin = new Thickness(4.0);
                    // IsCancel lets Escape or this button close the dialog with a false result,
                    // without needing a handler.
                    cancel_btn.IsCancel = true;
                    okcancel.Children.Add(cancel_btn);

                    sp.Children.Add(okcancel);

                    Content = sp;

                    // Sizing to content combined with NoResize fixes the dialog at the size of its
                    // controls.
                    this.SizeToContent = SizeToContent.WidthAndHeight; // since this is visually less complex
                    // Widths are set in Loaded because ActualWidth is only measured after the
                    // first layout pass.
                    this.Loaded += new RoutedEventHandler(OnLoad);
                    this.ResizeMode = ResizeMode.NoResize;
                }

                protected void OnLoad(object sender, RoutedEventArgs e)
                {
                    // By doing it this way, we can drag the columns to make them wider without triggering
                    // scrollbars.  I think.
                    tbSrcSrcTree.MaxWidth = Math.Min(200, tbSrcSrcTree.ActualWidth);
                    tbDstSrcTree.MaxWidth = Math.Max(200, tbDstSrcTree.ActualWidth);
                    // The box is at least 200 wide. A box laid out 150 wide gets MinWidth 200,
                    // while one laid out 260 wide keeps 260.
                    tbSrcSrcTree.MinWidth = Math.Max(200, tbSrcSrcTree.ActualWidth);
                    tbDstSrcTree.MinWidth = Math.Max(200, tbDstSrcTree.ActualWidth);
                }

                protected virtual void OnOK(object sender, RoutedEventArgs e)
                {
                    // The source must exist before anything is created. If it does not, a message
                    // is shown and the dialog stays open for a correction.
                    if (!Directory.Exists(tbSrcSrcTree.Text))
                    {
                        MessageBox.Show(this, "The source folder does not exist:" + Environment.NewLine + Environment.NewLine + tbSrcSrcTree.Text, "Error");
                    }
                    else
                    {
                        try
                        {
                            // CreateDirectory also succeeds when the folder already exists, and it
                            // creates any missing parent folders. A failure, such as an empty or
                            // invalid path or refused access, shows the message and keeps the
                            // dialog open.
                            Directory.CreateDirectory(tbDstSrcTree.Text);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(this, "Failed to create the destination folder dues to error:" + Environment.NewLine + Environment.NewLine + ex.Message, "Error");
                            return;
                        }
                        DialogResult = true;
                        Close();
                    }
                }



                protected virtual void OnBrowseSrcSrc(object sender, RoutedEventArgs e)
                {
                    // A null result leaves the box as it was, so a cancelled browse keeps the
                    // typed path.
                    string folder = Module1.BrowseForFolder(this, tbSrcSrcTree.Text, "Select the root folder of the existing source tree.");
                    if (folder != null)
                        tbSrcSrcTree.Text = folder;
                }

                protected virtual void OnBrowseDstSrc(object sender, RoutedEventArgs e)
                {
                    string folder = Module1.BrowseForFolder(this, tbDstSrcTree.Text, "Select the root folder of new source tree.");
                    if (folder != null)
                        tbDstSrcTree.Text = folder;
                }
            }

	/// <summary>
	/// Holds the package tab, the parent dialog, the worker and the progress window for a single
	/// run. The whole run takes place inside the constructor.
	/// </summary>
	internal class MsiFileExtractorBroker
	{
		/// <summary>
		/// Builds the new source tree in the background: the worker reports its progress to a
		/// ProgressWindow, whose Cancel asks it to stop. Returns when the user closes the window.
		/// </summary>
		public unsafe MsiFileExtractorBroker(EditableMsiFileTab* tab, MSIFilesDlg parent, string src_root, string target_root,
			bool ignore_errors, bool use_new_src_tree, bool swap_filename_length)
		{
			// The tab pointer is stored without being copied or freed. It is dereferenced on the
			// worker thread, so the caller must keep it valid until the constructor returns.
			_tab = tab;
			_parent = parent;
			_src_root = src_root;
			_target_root = target_root;
			_ignore_errors = ignore_errors;
			_use_new_src_tree = use_new_src_tree;
			_swap_filename_length = swap_filename_length;

			_pw = new ProgressWindow(new RoutedEventHandler(OnCancel));
			_pw.Title = "Build Source Tree";
			// Making the parent the owner keeps the progress window centred over the files dialog
			// and modal to it.
			_pw.Owner = parent;
			_worker = new BackgroundWorker();
			_worker.WorkerReportsProgress = true;
			_worker.WorkerSupportsCancellation = true;
			_worker.DoWork += new DoWorkEventHandler(OnDoWork);
			_worker.ProgressChanged += new ProgressChangedEventHandler(OnProgressChanged);
			_worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnComplete);
			// Started once the window shows, so that progress and completion come back to its
			// dispatcher.
			_pw.Loaded += delegate { _worker.RunWorkerAsync(); };
			// The constructor blocks here. OnClosing refuses every close until OnComplete has
			// enabled OK, so the worker has ended before ShowDialog returns.
			_pw.ShowDialog();
		}

		/// <summary>
		/// Runs on the worker thread: puts each File row's file into the new tree. A failure ends
		/// the work unless errors are ignored, where it is counted and the work goes on.
		/// </summary>
		unsafe void OnDoWork(object sender, DoWorkEventArgs e)
		{
			// Each row is a string array. Column 0 is used only as the label in the progress
			// lines.
			System.Collections.Generic.List<string[]> files = _tab->package().rows("File");
			int copied = 0, extracted = 0, failed = 0;
			for (int i = 0; i < files.Count; ++i)
			{
				// Cancellation is polled once per row before that row starts, so a row in progress
				// always finishes. Setting e.Cancel makes Cancelled true in OnComplete.
				if (_worker.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				string[] lines;
				try
				{
					string destination;
					// A true return is counted as an extraction and false as a copy. Both return
					// the destination that is shown in lbl2.
					if (Module1.BuildSourceTreeFile(_tab, files[i], _src_root, _target_root, _swap_filename_length, out destination))
					{
						++extracted;
						lines = new string[] { "Extracted " + files[i][0], destination };
					}
					else
					{
						++copied;
						lines = new string[] { "Copied " + files[i][0], destination };
					}
				}
				catch (Exception ex)
				{
					// Rethrowing ends the loop. BackgroundWorker passes the exception to
					// OnComplete as e.Error, so the rows after it are not processed.
					if (!_ignore_errors)
						throw;
					++failed;
					lines = new string[] { "Failed " + files[i][0], ex.Message };
				}
				// The percentage uses integer division: with 3 rows the reports are 33, 66 and
				// 100. The count is never zero inside the loop, and the UserState pair is read by
				// index in OnProgressChanged.
				_worker.ReportProgress(100 * (i + 1) / files.Count, lines);
			}
			// With an empty File table the loop never runs, and the result reads "0 files copied,
			// 0 extracted, 0 failed." without any progress reports.
			e.Result = String.Format("{0} files copied, {1} extracted, {2} failed.", copied, extracted, failed);
		}


		public void OnComplete(object sender, RunWorkerCompletedEventArgs e)
		/* This method is run on the main thread, so it can touch the UI all it wants. */
		{
			// The buttons are switched first so that OnClosing accepts the next close, whatever
			// the outcome was.
			_pw.ok_btn.IsEnabled = true;
			_pw.cancel_btn.IsEnabled = false;

			if (e.Error != null)
			{
				_pw.Title += " - Error";
				_pw.lbl1.Text = "Error";
				_pw.lbl2.Text = e.Error.Message;
                // Clearing the target makes new_source_tree_root return null, so a failed build is
                // never adopted.
                _target_root = null;
			}
			else if (e.Cancelled == true)
			{
				_pw.Title += " - Cancelled";
				_pw.lbl1.Text = "Cancelled";
				_pw.lbl2.Text = string.Empty;
                _target_root = null;
            }
			else
			{
				_pw.Title += " - Complete";

				_pw.lbl1.Text = "Complete";
                _pw.lbl2.Text = (e.Result != null) ? e.Result.ToString() : string.Empty;
				// Forcing the bar to 100 covers the empty-table case, where no progress was ever
				// reported.
				_pw.pb.Value = 100;
			}

		}

		public void OnProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			_pw.pb.Value = e.ProgressPercentage;
			// UserState must be a string array with at least two entries. OnDoWork always sends
			// exactly two.
			_pw.lbl1.Text= ((string[])e.UserState)[0];
			_pw.lbl2.Text= ((string[])e.UserState)[1];
		}

		public virtual void OnCancel(object sender, RoutedEventArgs e)
		/* This method is run on the main thread, so it can touch the UI all it wants. */
		{
			// CancelAsync only sets the flag that OnDoWork polls between rows. The worker ends
			// later, and OnComplete still runs.
			if (_worker.IsBusy == true)
			{
				_worker.CancelAsync();
			}
			((Button) sender).IsEnabled= false;
		}

		public BackgroundWorker worker() 
		{
			return _worker;
		}

		public MSIFilesDlg parent() 
		{
			return _parent;
		}

		/// <summary>
		/// This returns the same pointer the constructor received, with the same lifetime rule.
		/// </summary>
		public unsafe EditableMsiFileTab* tab()
		{
			return _tab;
		}

		public string new_source_tree_root()
        {      
            // If the option was chosen and the run completed, this returns the target root. After
            // an error or a cancel it returns null even with the option set, because OnComplete
            // cleared _target_root.
            return _use_new_src_tree ? _target_root : null;
        }

        private unsafe EditableMsiFileTab * _tab;
        private string _target_root;
        private string _src_root;
        private MSIFilesDlg _parent;
        private ProgressWindow _pw;
        private BackgroundWorker _worker;

        /// <summary>
        /// When this is true, a failed row is counted and the loop goes on; when it is false, the
        /// first failure ends the run with an error.
        /// </summary>
        private bool _ignore_errors;
        private bool _use_new_src_tree;
        /// <summary>
        /// This value is passed unchanged to BuildSourceTreeFile for every row.
        /// </summary>
        private bool _swap_filename_length;


    }

        } // eof namespace
