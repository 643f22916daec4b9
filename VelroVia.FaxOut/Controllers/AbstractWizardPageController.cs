using System;
using VelroVia.Util;
using VelroVia.FaxOut.Entities;
using VelroVia.FaxOut.Serialization.UserSettings;

namespace VelroVia.FaxOut.Controllers
{
    /// <summary>
    /// Базовый класс для всех контроллеров, ассоцированных с страницами мастера
    /// </summary>
    public abstract class AbstractWizardPageController
    {
        /// <summary>
        /// Событие, генерируемое при попытке обновить состояние кнопки 'Далее'.
        /// </summary>
        internal event EventHandler<EventArgs<bool>> NextButtonStateUpdateRequested;
        /// <summary>
        /// Событие, генерируемое при попытке обновить состояние кнопки 'Отмена'.
        /// </summary>
        internal event EventHandler<EventArgs<bool>> CancelButtonStateUpdateRequested;
        /// <summary>
        /// Событие, генерируемое при попытке обновить состояние кнопки 'Назад'.
        /// </summary>
        internal event EventHandler<EventArgs<bool>> BackButtonStateUpdateRequested;
        /// <summary>
        /// Событие, генерируемое при запросе перехода на следующую страницу мастера.
        /// </summary>
        internal event EventHandler<EventArgs<object>> NextPageRequested;

        /// <summary>
        /// Инициализация экземпляра содержит в качестве параметра отображаемый контроллером вид,
        /// отображающий данные с помощью элементов управления.
        /// </summary>
        /// <param name="view"></param>
        /// <exception cref="System.ArgumentNullException">Параметр <paramref name="view"/> не может быть нулевой ссылкой.</exception>
        public AbstractWizardPageController(System.Windows.Forms.UserControl view)
        {
            // Checked before subscribing to Load, so a null view fails here with
            // ArgumentNullException instead of a NullReferenceException on the subscription.
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            _view = view;
            // Load fires when the view is first shown, after any derived constructor has finished,
            // so overrides of OnViewLoaded can rely on fields set there.
            _view.Load += OnViewLoaded;
        }

        /// <summary>
        /// Метод, вызываемый при загрузке отображаемого контроллером вида.
        /// При переопределении в производных классах, переопределяющий класс может
        /// инициализировать вид и контроллер без создания всех зависимостей до отображения вида.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnViewLoaded(object sender, EventArgs e) { }

        /// <summary>
        /// Возвращает ссылку на отображаемый вид.
        /// </summary>
        public System.Windows.Forms.UserControl UserControl
        {
            get
            {
                return _view;
            }
        }

        /// <summary>
        /// Устанавливает источник данных для контроллера.
        /// </summary>
        /// <param name="descriptor"></param>
        /// <param name="settings"></param>
        public abstract void SetDatasource(
            FaxDescriptor descriptor, UserSettingsStub settings);

        /// <summary>
        /// Метод, вызываемый при нажатии кнопки 'Отмена'. При переопределении в производых классах, переопределённый метод
        /// может делать дополнительные действия перед тем, как будет возвращён управлению DialogResult.Cancel.
        /// </summary>
        internal virtual void OnCancelButtonClicked() { }

        /// <summary>
        /// Устанавливает состояние доступности кнопки 'Далее'.
        /// </summary>
        protected bool NextButtonEnabled
        {
            set
            {
                // The event is raised with no null check, so the wizard must subscribe before a
                // derived class sets this property; otherwise the setter throws
                // NullReferenceException.
                NextButtonStateUpdateRequested(this,
                    new EventArgs<bool>(value));
            }
        }

        /// <summary>
        /// Устанавливает состояние доступности кнопки 'Отмена'.
        /// </summary>
        protected bool CancelButtonEnabled
        {
            set
            {
                // Same precondition as NextButtonEnabled: a subscriber must exist before this is
                // set.
                CancelButtonStateUpdateRequested(this,
                    new EventArgs<bool>(value));
            }
        }

        /// <summary>
        /// Устанавливает состояние доступности кнопки 'Назад'.
        /// </summary>
        protected bool BackButtonEnabled
        {
            set
            {
                // Same precondition as NextButtonEnabled: a subscriber must exist before this is
                // set.
                BackButtonStateUpdateRequested(this,
                    new EventArgs<bool>(value));
            }
        }

        /// <summary>
        /// Переход на страницу мастера для аргумента <paramref name="argument"/>
        /// </summary>
        /// <param name="argument"></param>
        protected void NextPageForArgument(object argument)
        {
            // The argument is passed on unchanged and the subscriber picks the page; a subscriber
            // must exist before this is called, as with the button setters.
            NextPageRequested(this, new EventArgs<object>(argument));
        }

        /// <summary>
        /// Set only in the constructor, so UserControl always returns the same non-null view.
        /// </summary>
        private System.Windows.Forms.UserControl _view;
        /// <summary>
        /// Destination for the fax; no check is made here, and it stays null until assigned.
        /// </summary>
        public String Dest { get; set; }
    }
}
