/*
 * Wraps a SerialPort so that text commands can be written to it, and each chunk of reply text is
 * handed to a callback the caller supplies. Each constructor stores the callback, hooks the
 * receive handler, picks the port name and opens the port at once, taking line settings from
 * Program.PortInf. A send clears the stored answer, reopens the port if it is closed, and writes
 * the text. The receive handler then replaces the answer with the buffered text and calls back.
 */
using System.IO.Ports;
namespace Terminal
{
    public class jSerialPort
    {
        /// <summary>
        /// Receives the wrapper itself, so the handler reads the reply through PortAnswer.
        /// </summary>
        public delegate void SetCallback(jSerialPort modcall);
        public SerialPort _port;
        private string _pname = "";
        private int _boudrate = 0;
        private string _answer;
        private SetCallback _call = null;
        public string PortNumber
        {
            get { return _pname; }
            set { _pname = value; }
        }

        public string PortBoudrate
        {
            get { return _boudrate.ToString(); }
            // int.Parse throws on text that is not a whole number, so "115200" is stored as 115200
            // but "fast" fails.
            set { _boudrate = int.Parse(value); }
        }
        /// <summary>
        /// This is virtual and read inside the constructors, so an override runs before any
        /// subclass constructor body and must not rely on subclass fields.
        /// </summary>
        public virtual int DefaultBoudrate { get { return 115200; } }
        //Ответ на посланную команду
        public string PortAnswer { get { return _answer; } }
        //Структура с информацией о подключенных портах
        public struct AttachedPort
        {
            public string Port;
            public string ModemModel;
        }
        //Конструкторы
        public jSerialPort(SerialPort prt, SetCallback c)
        {
            _call = c;
            _port = prt;
            _port.DataReceived += new SerialDataReceivedEventHandler(DataReceived);
            // With no port number given, the port opened is the one the SerialPort names.
            PortNumber = prt.PortName;
            if (_boudrate == 0) _boudrate = DefaultBoudrate;
            // Because the port opens here, a busy or missing port makes the constructor throw.
            OpenPort();
        }
        public jSerialPort(SerialPort prt, string prtnum, SetCallback c)
        {
            _call = c;
            _port = prt;
            _port.DataReceived += new SerialDataReceivedEventHandler(DataReceived);
            PortNumber = prtnum;
            PortBoudrate = DefaultBoudrate.ToString();
            OpenPort();
        }
        /// <summary>
        /// A null callback is allowed, because AnalyzeAnswer then skips the call.
        /// </summary>
        public jSerialPort() : this(new SerialPort(), null) { }
        //Обработка ответа
        private void AnalyzeAnswer()
        {
            // An empty read produces no callback.
            if ((_answer.Length > 0) && (_call != null))
            {
                _call(this);
            }
        }
        public void ApplyPortSettings()
        {
            if (_port != null)
            {
                // Line settings are read again from Program.PortInf every time the port is opened.
                _port.BaudRate = Program.PortInf.BitsPerSecond;
                _port.DataBits = Program.PortInf.DataBits;
                _port.Parity = Program.PortInf.Parity;
                _port.StopBits = Program.PortInf.StopBits;
                _port.DtrEnable = Program.PortInf.var_DTR;
                _port.RtsEnable = Program.PortInf.var_RTS;
            }
        }
        //Открытие порта
        private void OpenPort()
        {
            ClosePort();
            _port.PortName = _pname;
            ApplyPortSettings();
            _port.Open();
            // Mono's SerialPort never raises DataReceived, so there a thread waits for bytes and
            // hands them to the same handler until the port closes.
            if (System.Type.GetType("Mono.Runtime") != null)
            {
                new System.Threading.Thread(WaitForData) { IsBackground = true }.Start();
            }
        }
        private void WaitForData()
        {
            try
            {
                while (_port.IsOpen)
                {
                    // Passing null event args works because DataReceived never reads them.
                    if (_port.BytesToRead > 0) DataReceived(_port, null);
                    else System.Threading.Thread.Sleep(10);
                }
            }
            // Closing the port while it is read ends the thread.
            catch (System.Exception) { }
        }
        //Закрытие порта
        public void ClosePort()
        {
            if (_port.IsOpen)
            {
                // The caller's read timeout is saved and put back, so it survives a close and
                // reopen.
                int c = _port.ReadTimeout;
                _port.ReadTimeout = 1;
                _port.Close();
                _port.ReadTimeout = c;
            }
        }
        //Отправка по порту
        protected void SendCommandToPort(string command)
        {
            // Cleared first so PortAnswer never shows the reply to an earlier command.
            _answer = "";
            if (!_port.IsOpen) OpenPort();
            _port.Write(command);
        }
        //Обёртка
        public virtual void SendCMD(string cmd)
        {
            SendCommandToPort(cmd);
        }
        //Событие при получении информации по порту: ответ на команду
        private void DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Each call replaces the answer rather than appending to it. A reply that arrives in
            // two chunks triggers the callback twice, each time with only that chunk, and the
            // callback runs on the receive thread.
            _answer = _port.ReadExisting();
            AnalyzeAnswer();
        }
    }
}
