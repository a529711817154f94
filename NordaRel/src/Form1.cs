/*
 * Windows Forms view that collects the input file, output directory, separator, conversion and
 * write options and then asks the presenter to convert. On Load it fills its three combo boxes
 * from presenter lists, so Presenter must be assigned before the form is shown. The Start handler
 * maps the chosen items back to configuration elements and passes them on in one
 * SetModelParameters call followed by Convert. The dialog and Start handlers show failures in a
 * message box and log them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NordaRel.Interfaces;
using NordaRel.Views;
using NordaRel.Message;

namespace NordaRel
{
    public partial class Form1 : Form, IView
    {
        public IPresenter Presenter { get; set; }

        public Form1()
        {
            // Errors during setup are shown and logged instead of propagated, so the constructor
            // still returns a form.
            try
            {
                InitializeComponent();
                // F1 on the form opens the CHM file's table of contents.
                helpProvider1.HelpNamespace = "NordaRelformacja.chm";
                helpProvider1.SetHelpNavigator(this, HelpNavigator.TableOfContents);
                PrepareTooltips();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wystąpił błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionLogger.Write(ex);
            }
        }

        private void PrepareTooltips()
        {
            ToolTip tt = new ToolTip();
            // Delays are in milliseconds: a tip appears after 1 s and stays 5 s, and 0.5 s passes
            // before the next tip when the pointer moves to another control.
            tt.AutoPopDelay = 5 * 1000;
            tt.InitialDelay = 1 * 1000;
            tt.ReshowDelay = 500;
            tt.SetToolTip(this._btnHelp, "Pomoc");
            tt.SetToolTip(this._btnInputFile, "Wybierz plik z danymi wejściowymi");
            tt.SetToolTip(this._btnOutputDirectory, "Wybierz katalog, gdzie ma zostać wygenerowany wynik");
            tt.SetToolTip(this._btnStart, "Rozpoczyna transformację danych");
        }

        public Form1(IPresenter presenter)
            : this()
        {
            this.Presenter = presenter;
            // Links both ways so the presenter can call back into this view; Program uses the
            // parameterless constructor and sets Presenter itself.
            this.Presenter.View = this;
        }

        /// <summary>
        /// Udostepnienie danych o dostępnych rodzajach transformacji
        /// </summary>
        private void BindConversionDataSource()
        {
            List<CoordinateConverter.Config.ConversionElement> list = this.Presenter.GetAvailableConversionList();
            _cbTransform.ValueMember = "key";
            _cbTransform.DisplayMember = "title";
            // The Start handler casts this DataSource back to List<ConversionElement> to find the
            // chosen element, so it must stay that type.
            _cbTransform.DataSource = list;
        }

        private void BindSeparatorDataSource()
        {
            List<CoordinateConverter.Config.SeparatorElement> list = this.Presenter.GetAvailableSeparatorList();
            _cbSeparator.ValueMember = "key";
            _cbSeparator.DisplayMember = "value";
            // _cbSeparator is editable, so its Text may be a listed Value or a character the user
            // typed.
            _cbSeparator.DataSource = list;
        }

        private void BindWriteTypeDataSource()
        {
            Dictionary<WriteType, string> list = this.Presenter.GetAvailableWriteTypeList();
            // A Dictionary is neither an IList nor an IListSource, so it is wrapped in a
            // BindingSource, whose items are KeyValuePair entries exposing Key and Value.
            BindingSource bs = new BindingSource(list, null);
            _cbWriteType.DataSource = bs;
            _cbWriteType.ValueMember = "Key";
            _cbWriteType.DisplayMember = "Value";
        }

        private void _btnInputFile_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog ofd = new OpenFileDialog() { Multiselect = false, CheckFileExists = true })
                {
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        this._tbInputFileName.Text = ofd.FileName;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wystąpił błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionLogger.Write(ex);
            }
        }

        private void _btnOutputDirectory_Click(object sender, EventArgs e)
        {
            try
            {
                using (FolderBrowserDialog fbd = new FolderBrowserDialog())
                {
                    if (fbd.ShowDialog() == DialogResult.OK)
                    {
                        this._tbOutputDirectory.Text = fbd.SelectedPath;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wystąpił błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionLogger.Write(ex);
            }

        }

        private void _btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabling the panel blocks a second click and further edits while the parameters
                // are read and the conversion runs; finally re-enables it after success or
                // failure.
                this._pnlContent.Enabled = false;
                //Pobierz zawartość pola droplist z rodzajami transformacji i wyciągnij w nim dostępną konwersję.
                CoordinateConverter.Config.ConversionElement conv = null;
                // Finds the configured element whose Key equals the selected value; conv stays
                // null if none matches.
                foreach (CoordinateConverter.Config.ConversionElement el in (List<CoordinateConverter.Config.ConversionElement>)_cbTransform.DataSource)
                {
                    if (el.Key == _cbTransform.SelectedValue.ToString())
                    {
                        conv = el;
                        break;
                    }
                }
                //pobierz znak separatora
                string separator = string.Empty;
                // Matches by displayed Value and takes that entry's Key as the separator. When no
                // entry matches or its Key is empty, the typed text itself is sent, e.g. typing a
                // character that is not in the list sends that character.
                foreach (CoordinateConverter.Config.SeparatorElement el in (List<CoordinateConverter.Config.SeparatorElement>)_cbSeparator.DataSource)
                {
                    if (el.Value == _cbSeparator.Text)
                    {
                        separator = el.Key;
                        break;
                    }
                }

                //Przekazanie danych do prezentera - gdyż widok nie działa bezpośrednio na moedlu.
                this.Presenter.SetModelParameters(
                    _tbInputFileName.Text,
                    _tbOutputDirectory.Text,
                    string.IsNullOrEmpty(separator) ? _cbSeparator.Text : separator,
                    conv,
                    (WriteType)_cbWriteType.SelectedValue,
                    _cbXySwapped.Checked,
                    true,
                    _cbIsNumberFirst.Checked);
                //Wywołanie operacji konwersji
                this.Presenter.Convert();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wystąpił błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionLogger.Write(ex);
            }
            finally
            {
                this._pnlContent.Enabled = true;
            }
        }

        /// <summary>
        /// Wyświetlenie informacji o zakończeniu procesu konwersji
        /// </summary>
        /// <param name="message"></param>
        public void ShowResult(string message)
        {
            // Program also calls this to report startup errors.
            MessageBox.Show(message, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Load fires when Application.Run shows the form, after Program has assigned
            // Presenter, so the presenter lists are available here.
            BindConversionDataSource();
            BindSeparatorDataSource();
            BindWriteTypeDataSource();
        }

        /// <summary>
        /// Opens the same CHM file that helpProvider1 uses for F1, by relative path.
        /// </summary>
        private void _btnHelp_Click(object sender, EventArgs e)
        {
            //Wyświetlenie pliku CHM
            Help.ShowHelp(this,"NordaRelformacja.chm");
        }
    }
}
