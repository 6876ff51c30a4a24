/*
 * A service panel for one instrument that formats the file store, lists it, allows factory
 * calibration, reads flow calibration and pushes a set of default settings. Long instrument
 * commands follow one pattern: subscribe to the completion event, call the matching Begin method
 * and lock the main form; the handler moves to the UI thread, unsubscribes, shows the result code
 * and unlocks. The default push is a chain of logo, config, gas table and gas setting, each step
 * taken only if its file exists in the "Default" folder under the instruments root. Each step's
 * handler starts the next step that has a file, and EndDefaultSend closes the chain.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace Tiger
{
    public partial class UCService : UserControl
    {
        /// <summary>
        /// Set only by Init; every button handler dereferences it, so Init must run before any
        /// command is used.
        /// </summary>
        private Instrument _Instrument;

        public UCService()
        {
            InitializeComponent();
            btnDefault.Text = Language.Set_Default_Settings;
            buttonReadFlow.Text = Language.Read_Flow_Calibration;
            buttonAllowFactoryCalibration.Text = Language.Allow_Factory_Calibration;
            buttonReadDirectory.Text = Language.Read_File_Store_list;
            buttonHighLevelFormat.Text = Language.Format_File_Store;
        }
        /// <summary>
        /// The online state is read once here, so the command group keeps this enabled state until
        /// Init is called again.
        /// </summary>
        public void Init(Instrument instrument)
        {
            _Instrument = instrument;
            ctlHeader.Init(Language.Service, _Instrument.SerialNo);

            groupBoxCommands.Enabled = _Instrument.online;
        }

        /// <summary>
        /// The handler is subscribed before the command starts so that a fast completion is not
        /// missed; the GUI stays locked until _Instrument_HighLevelFormatCompleted unlocks it.
        /// </summary>
        private void buttonHighLevelFormat_Click(object sender, EventArgs e)
        {
            textBoxResult.Clear();
            _Instrument.HighLevelFormatCompleted += new CommandCompletedHandler(_Instrument_HighLevelFormatCompleted);
            _Instrument.HighLevelFormatBegin();

            Global.FormMain.LockGUI();
        }

        /// <summary>
        /// Shows the low-level format result and then starts a high-level format, whose own handler
        /// shows its result and unlocks the GUI.
        /// </summary>
        private void _Instrument_LowLevelFormatCompleted(object sender, CommandCompletedArgs args)
        {
            // The event can arrive on a non-UI thread; Invoke re-enters this method on the UI
            // thread before any control is touched.
            if (this.InvokeRequired)
            {
                Invoke(new CommandCompletedHandler(_Instrument_LowLevelFormatCompleted), new object[] { sender, args });
                return;
            }
            // Removing a fresh delegate works because removal matches target and method; without
            // it the next command would run this handler again.
            _Instrument.LowLevelFormatCompleted -= new CommandCompletedHandler(_Instrument_LowLevelFormatCompleted);
            textBoxResult.Text = "Low level format: " + args.ResultCode.ToString();

            _Instrument.HighLevelFormatCompleted += new CommandCompletedHandler(_Instrument_HighLevelFormatCompleted);
            _Instrument.HighLevelFormatBegin();
        }

        /// <summary>
        /// Synchronous read; when DirectoryData is null the result box is left empty.
        /// </summary>
        private void buttonReadDirectory_Click(object sender, EventArgs e)
        {
            textBoxResult.Clear();
            _Instrument.DirectoryRead();
            if (_Instrument.DirectoryData != null)
            {
                textBoxResult.Text = _Instrument.DirectoryData;
            }
        }

        private void _Instrument_HighLevelFormatCompleted(object sender, CommandCompletedArgs args)
        {
            if (this.InvokeRequired)
            {
                Invoke(new CommandCompletedHandler(_Instrument_HighLevelFormatCompleted), new object[] { sender, args });
                return;
            }
            _Instrument.HighLevelFormatCompleted -= new CommandCompletedHandler(_Instrument_HighLevelFormatCompleted);
            textBoxResult.Text = Language.Format_File_Store + ": " + args.ResultCode.ToString();

            Global.FormMain.UnlockGUI();
        }

        /// <summary>
        /// Synchronous call whose raw integer result is shown unchanged.
        /// </summary>
        private void buttonAllowFactoryCalibration_Click(object sender, EventArgs e)
        {
            int res = _Instrument.AllowFactoryCalibration();
            textBoxResult.Text = Language.Allow_Factory_Calibration + ": " + res.ToString();
        }

        /// <summary>
        /// A negative count from FlowRead leaves the result box as it was, since it is not cleared
        /// here; a non-negative count with no data shows the no-data text.
        /// </summary>
        private void buttonReadFlow_Click(object sender, EventArgs e)
        {
            int n = _Instrument.FlowRead();
            if (n >= 0)
            {
                Flow f;
                if (_Instrument.FlowData != null)
                {
                    f = new Flow();
                    f.LoadFromBytes(_Instrument.FlowData);
                    textBoxResult.Text = f.ToString();
                }
                else
                {
                    textBoxResult.Text = Language.No_data;
                }
            }
        }

        /// <summary>
        /// Gives the result box 85% of the height not used by the command group, multiplying before
        /// dividing so integer division does not truncate to zero; at the designer sizes, 85 * (554
        /// - 282) / 100 = 231 pixels.
        /// </summary>
        private void UCService_Resize(object sender, EventArgs e)
        {
            int h = 85 * (this.Size.Height - groupBoxCommands.Size.Height) / 100;
            textBoxResult.Size = new Size(textBoxResult.Size.Width, h);
        }

        /// <summary>
        /// Without a Default folder the user is only told how to create one. After confirmation,
        /// the first step whose file exists starts the chain. If none of the four files exists,
        /// nothing is sent, the GUI is never locked and no final message appears.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            string def_folder = Path.Combine(Configuration.Folders._InstrumentsRoot, "Default");
            if (!Directory.Exists(def_folder))
            {
                CubMessageBox.Show(Language.Create_Default_Prompt1 + Environment.NewLine + Language.Create_Default_Prompt2);
                return;
            }

            if (CubMessageBox.Show(Language.Default_Confirm, Language.Default_Confirm_Title, MessageBoxButtons.YesNo, true) == DialogResult.Yes)
            {
                // A true return means an asynchronous write has started and its handler carries
                // the chain on, so this method must stop there.
                if(SendDefaultLogo())
                    return;
                if(SendDefaultConfig())
                    return;
                if(SendDefaultGasTable())
                    return;
                SendDefaultGas();
            }
        }

        /// <summary>
        /// Takes the gas name from the default status.txt and writes it as ASCII bytes to
        /// SETGAS.TXT on the instrument. It returns false, starting nothing, when the file is
        /// missing or the name is empty. The 2-second pause runs on the UI thread before anything
        /// else.
        /// </summary>
        private bool SendDefaultGas()
        {
            System.Threading.Thread.Sleep(2000);
            string def_folder = Path.Combine(Configuration.Folders._InstrumentsRoot, "Default");
            string fn = Path.Combine(def_folder, "status.txt");
            if (File.Exists(fn))
            {
                string gas = Status.FromFile(fn).GasName;
                if (!String.IsNullOrEmpty(gas))
                {
                    textBoxResult.Text += Environment.NewLine + "Writing Gas setting ";
                    // Refresh repaints at once, since the UI thread is held by sleeps and no paint
                    // message would be handled until they end.
                    textBoxResult.Refresh();
                    _Instrument.FileWriteCompleted += new CommandCompletedHandler(_Instrument_FileWriteCompleted);
                    Instrument.FileWriteConfig config = new Instrument.FileWriteConfig() { Filename = "SETGAS.TXT", Data = Encoding.ASCII.GetBytes(gas) };
                    _Instrument.FileWriteBegin(config);
                    Global.FormMain.LockGUI();
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// The gas setting is the last step, so both success and failure end the chain here.
        /// </summary>
        private void _Instrument_FileWriteCompleted(object sender, CommandCompletedArgs args)
        {
            if (this.InvokeRequired)
            {
                Invoke(new CommandCompletedHandler(_Instrument_FileWriteCompleted), new object[] { sender, args });
                return;
            }
            _Instrument.FileWriteCompleted -= new CommandCompletedHandler(_Instrument_FileWriteCompleted);

            if (args.ResultCode < 0)
            {
                textBoxResult.Text += " FAIL";
                textBoxResult.Refresh();
                EndDefaultSend(false);
                return;
            }

            textBoxResult.Text += " OK";
            textBoxResult.Refresh();
            EndDefaultSend(true);
        }
        /// <summary>
        /// First step of the chain; assigning the text rather than appending starts a fresh log in
        /// the result box. The logo bytes are loaded into the instrument before the write begins.
        /// </summary>
        private bool SendDefaultLogo()
        {
            System.Threading.Thread.Sleep(2000);
            string def_folder = Path.Combine(Configuration.Folders._InstrumentsRoot, "Default");
            if (File.Exists(Path.Combine(def_folder, "logo.bmp")))
            {
                textBoxResult.Text = "Writing Logo file ";
                _Instrument.LogoLoad(GetLogoAsByteArray(def_folder));
                _Instrument.LogoWriteCompleted += new CommandCompletedHandler(_Instrument_LogoWriteCompleted);
                _Instrument.LogoWriteBegin();
                Global.FormMain.LockGUI();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Loads config.iss into the instrument object, then starts an asynchronous write of it.
        /// </summary>
        private bool SendDefaultConfig()
        {
            System.Threading.Thread.Sleep(2000);
            string def_folder = Path.Combine(Configuration.Folders._InstrumentsRoot, "Default");
            if (File.Exists(Path.Combine(def_folder, "config.iss")))
            {
                textBoxResult.Text += Environment.NewLine + "Writing Config file ";
                textBoxResult.Refresh();
                _Instrument.LoadConfig(Path.Combine(def_folder, "config.iss"));
                _Instrument.ConfigWriteCompleted += new CommandCompletedHandler(_Instrument_ConfigWriteCompleted);
                _Instrument.ConfigWriteBegin();
                Global.FormMain.LockGUI();
                return true;
            }
            return false;
        }

        /// <summary>
        /// A failure ends the chain and skips every later step. On success the UI thread sleeps 10
        /// seconds before the next step.
        /// </summary>
        private void _Instrument_ConfigWriteCompleted(object sender, CommandCompletedArgs args)
        {
            if (this.InvokeRequired)
            {
                Invoke(new CommandCompletedHandler(_Instrument_ConfigWriteCompleted), new object[] { sender, args });
                return;
            }
            _Instrument.ConfigWriteCompleted -= new CommandCompletedHandler(_Instrument_ConfigWriteCompleted);

            if (args.ResultCode < 0)
            {
                textBoxResult.Text += " FAIL";
                textBoxResult.Refresh();
                EndDefaultSend(false);
                return;
            }
            // Give the instrument a chance to rest before doing GasTable!
            System.Threading.Thread.Sleep(10000);

            textBoxResult.Text += " OK";
            textBoxResult.Refresh();
            // The gas table handler continues with the gas setting. With no gas table, the gas
            // setting is sent from here, and only when neither is sent does the chain end here.
            if(SendDefaultGasTable())
                return;
            if(SendDefaultGas())
                return;
            EndDefaultSend(true);
        }

        /// <summary>
        /// Loads both the main gas table and the additional table from AddGas.asg before starting
        /// the write.
        /// </summary>
        private bool SendDefaultGasTable()
        {
            // Give the instrument a chance to rest!
            System.Threading.Thread.Sleep(2000);
            string def_folder = Path.Combine(Configuration.Folders._InstrumentsRoot, "Default");
            if (File.Exists(Path.Combine(def_folder, "gastable.isg")))
            {
                textBoxResult.Text += Environment.NewLine + "Writing Gas Table ";
                textBoxResult.Refresh();
                _Instrument.LoadGastable(Path.Combine(def_folder, "gastable.isg"));
                _Instrument.LoadAdditionalGastable(Path.Combine(def_folder, "AddGas.asg"));
                _Instrument.GastableWriteCompleted += new CommandCompletedHandler(_Instrument_GastableWriteCompleted);
                _Instrument.GastableWriteBegin();
                Global.FormMain.LockGUI();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Success moves on to the gas setting, or ends the chain when there is none to send.
        /// </summary>
        private void _Instrument_GastableWriteCompleted(object sender, CommandCompletedArgs args)
        {
            if (this.InvokeRequired)
            {
                Invoke(new CommandCompletedHandler(_Instrument_GastableWriteCompleted), new object[] { sender, args });
                return;
            }
            _Instrument.GastableWriteCompleted -= new CommandCompletedHandler(_Instrument_GastableWriteCompleted);

            if (args.ResultCode < 0)
            {
                textBoxResult.Text += " FAIL";
                textBoxResult.Refresh();
                if (args.ResultCode == -1000) // not enough space
                    CubMessageBox.Show(Language.No_Space_delete_logs, Application.ProductName);
                EndDefaultSend(false);
                return;
            }
            textBoxResult.Text += " OK";
            textBoxResult.Refresh();
            if(SendDefaultGas())
                return;
            EndDefaultSend(true);
        }
        /// <summary>
        /// Reads the whole logo.bmp into a byte array sized by the stream length.
        /// </summary>
        byte[] GetLogoAsByteArray(string def_folder)
        {
            FileStream fs = File.Open(Path.Combine(def_folder, "logo.bmp"), FileMode.Open);
            BinaryReader br = new BinaryReader(fs);
            byte[] bin = br.ReadBytes((int)(fs.Length));
            br.Close();
            fs.Close();
            return bin;
        }

        /// <summary>
        /// After the logo, each later step is tried in order, and the first one that starts takes
        /// over the chain.
        /// </summary>
        private void _Instrument_LogoWriteCompleted(object sender, CommandCompletedArgs args)
        {
            if (this.InvokeRequired)
            {
                Invoke(new CommandCompletedHandler(_Instrument_LogoWriteCompleted), new object[] { sender, args });
                return;
            }
            _Instrument.LogoWriteCompleted -= new CommandCompletedHandler(_Instrument_LogoWriteCompleted);
            
            if (args.ResultCode < 0)
            {
                textBoxResult.Text += " FAIL";
                textBoxResult.Refresh();
                EndDefaultSend(false);
                return;
            }
            
            textBoxResult.Text += " OK";
            textBoxResult.Refresh();
            // Config comes next. With no config file, the chain moves straight on to the gas
            // table, whose handler reaches the gas setting, and with no gas table either, to the
            // gas setting.
            if(SendDefaultConfig())
                return;
            if(SendDefaultGasTable())
                return;
            if(SendDefaultGas())
                return;
            EndDefaultSend(true);
        }

        /// <summary>
        /// Unlocks the GUI that the started step locked, then reports whether the whole chain
        /// succeeded.
        /// </summary>
        void EndDefaultSend(bool res)
        {
            Global.FormMain.UnlockGUI();
            if (res)
                CubMessageBox.Show(Language.Default_sent);
            else 
                CubMessageBox.Show(Language.Default_not_sent);
        }
    }
}
