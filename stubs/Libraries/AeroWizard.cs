// Stand-in for the AeroWizard library (a wizard control for Windows Forms), which no package registry
// serves. Only the members the program calls: one page shows at a time with Back, Next (Finish on a
// finish page) and Cancel; Next raises Nexting, whose handler may choose another target page.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AeroWizard
{
    public enum WizardCommandButtonState { Enabled, Disabled, Hidden }

    public class NextingEventArgs : EventArgs
    {
        public NextingEventArgs(WizardPage targetPage, object args)
        {
            TargetPage = targetPage;
            Args = args;
        }

        public WizardPage TargetPage { get; set; }
        public object Args { get; set; }
    }

    public class WizardPage : Panel
    {
        private bool _allowNext = true;
        private bool _allowCancel = true;

        internal event EventHandler StateChanged;

        public WizardPage()
        {
            Dock = DockStyle.Fill;
            Visible = false;
        }

        public bool AllowNext
        {
            get { return _allowNext; }
            set { _allowNext = value; OnStateChanged(); }
        }

        public bool AllowCancel
        {
            get { return _allowCancel; }
            set { _allowCancel = value; OnStateChanged(); }
        }

        public bool IsFinishPage { get; set; }

        private void OnStateChanged()
        {
            if (StateChanged != null)
                StateChanged(this, EventArgs.Empty);
        }
    }

    public class WizardControl : UserControl
    {
        private readonly List<WizardPage> _pages = new List<WizardPage>();
        private readonly Stack<WizardPage> _history = new Stack<WizardPage>();
        private readonly Panel _content = new Panel();
        private readonly Label _titleLabel = new Label();
        private readonly Button _backButton = new Button();
        private readonly Button _nextButton = new Button();
        private readonly Button _cancelButton = new Button();
        private WizardPage _selectedPage;
        private bool _backButtonDisabled;
        private bool _historyFlushed;

        public event EventHandler<NextingEventArgs> Nexting;
        public event EventHandler Cancelled;

        public WizardControl()
        {
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            _cancelButton.Text = "Cancel";
            _nextButton.Text = "Next >";
            _backButton.Text = "< Back";
            _cancelButton.Name = "_cancelButton";
            _nextButton.Name = "_nextButton";
            _backButton.Name = "_backButton";
            foreach (Button b in new[] { _cancelButton, _nextButton, _backButton })
            {
                b.Size = new Size(80, 25);
                b.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
                buttons.Controls.Add(b);
            }
            _backButton.Click += (s, e) => PreviousPage();
            _nextButton.Click += (s, e) => OnNextButton(null);
            _cancelButton.Click += (s, e) => { if (Cancelled != null) Cancelled(this, EventArgs.Empty); };
            buttons.Resize += (s, e) =>
            {
                _cancelButton.Location = new Point(buttons.Width - 90, 8);
                _nextButton.Location = new Point(buttons.Width - 180, 8);
                _backButton.Location = new Point(buttons.Width - 265, 8);
            };

            _titleLabel.Dock = DockStyle.Top;
            _titleLabel.Height = 36;
            _titleLabel.Font = new Font(Font.FontFamily, 12F);
            _titleLabel.Padding = new Padding(8, 8, 0, 0);
            _content.Dock = DockStyle.Fill;
            Controls.Add(_content);
            Controls.Add(_titleLabel);
            Controls.Add(buttons);
        }

        /// <summary>
        /// A page added through this list is not put into the content panel, shown or watched for
        /// AllowNext changes, since only AddPage does that; in AeroWizard, adding to Pages adds the
        /// page to the control.
        /// </summary>
        public IList<WizardPage> Pages { get { return _pages; } }

        public WizardPage SelectedPage { get { return _selectedPage; } }

        public bool BackButtonDisabled
        {
            get { return _backButtonDisabled; }
            set { _backButtonDisabled = value; UpdateButtons(); }
        }

        public void AddPage(WizardPage page)
        {
            _pages.Add(page);
            page.StateChanged += (s, e) => { if (s == _selectedPage) UpdateButtons(); };
            _content.Controls.Add(page);
            if (_selectedPage == null)
                ShowPage(page);
        }

        public void NextPage()
        {
            Next(null);
        }

        public void ClickNextButton(object args)
        {
            OnNextButton(args);
        }

        public void PreviousPage()
        {
            if (_history.Count > 0 && !_backButtonDisabled)
                ShowPage(_history.Pop());
        }

        public void FlushPageHistory()
        {
            _history.Clear();
            _historyFlushed = true;
            UpdateButtons();
        }

        private void OnNextButton(object args)
        {
            if (_selectedPage == null || !_selectedPage.AllowNext)
                return;
            if (_selectedPage.IsFinishPage)
            {
                Form form = FindForm();
                if (form != null)
                    form.Close();
                return;
            }
            Next(args);
        }

        private void Next(object args)
        {
            int index = _pages.IndexOf(_selectedPage);
            WizardPage following = index + 1 < _pages.Count ? _pages[index + 1] : null;
            NextingEventArgs e = new NextingEventArgs(following, args);
            _historyFlushed = false;
            if (Nexting != null)
                Nexting(this, e);
            if (e.TargetPage == null || e.TargetPage == _selectedPage)
                return;
            // A handler that flushed the history means no way back to the page being left.
            if (!_historyFlushed)
                _history.Push(_selectedPage);
            ShowPage(e.TargetPage);
        }

        private void ShowPage(WizardPage page)
        {
            WizardPage old = _selectedPage;
            _selectedPage = page;
            _titleLabel.Text = page.Text;
            page.Visible = true;
            if (old != null && old != page)
                old.Visible = false;
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            if (_selectedPage == null)
                return;
            _nextButton.Text = _selectedPage.IsFinishPage ? "Finish" : "Next >";
            _nextButton.Enabled = _selectedPage.AllowNext;
            _cancelButton.Enabled = _selectedPage.AllowCancel;
            _backButton.Enabled = _history.Count > 0 && !_backButtonDisabled;
        }
    }
}
