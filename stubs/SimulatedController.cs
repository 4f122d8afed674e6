// Stand-in for the programmable controller and its camera unit: a plain simulation of the unit's
// buffer memory and of how the unit answers register, delete and execute requests. It is loaded
// from ControllerData.txt beside the program, or from the file that CAMERAPRESET_CONTROLLER_DATA names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.UnitToolCommonOperationController
{
    public sealed class SimulatedController
    {
        public const string DATA_FILE_VARIABLE = "CAMERAPRESET_CONTROLLER_DATA";
        public const string DATA_FILE_NAME = "ControllerData.txt";

        // Error codes the unit writes at G44003
        public const ushort ERROR_CAMERA_NOT_CONNECTED = 0x1C01;
        public const ushort ERROR_PRESET_NOT_REGISTERED = 0x1C02;

        // Buffer memory layout of the camera unit
        private const int CAMERA_COUNT = 4;
        private const int PRESET_COUNT = 16;
        private const int ADDR_CAMERA = 34000;
        private const int SIZE_CAMERA = 500;
        private const int ADDR_PTZ = 38000;
        private const int SIZE_PTZ = 700;
        private const int OFFSET_STATUS = 2;
        private const int OFFSET_PRESET = 10;
        private const int SIZE_PRESET = 40;
        private const int SIZE_TEXT = 32;
        private const int ADDR_REQUEST = 44000;
        private const int ADDR_REGIST_DATA = 47025;
        private const int ADDR_EXEC_DATA = 47059;
        private const int ADDR_DELETE_DATA = 47062;

        private static readonly object s_lock = new object();
        private static SimulatedController s_current;

        private readonly ushort[] m_buffer = new ushort[65536];

        public ushort StartIO { get; private set; }
        public string UnitName { get; private set; }
        public ushort ProperCode { get; private set; }
        public bool Answers { get; private set; }

        /// <summary>
        /// Start I/O and unit code of each slot of the base.
        /// </summary>
        public List<ushort[]> Slots { get; private set; }

        /// <summary>
        /// The controller, loaded at first use.
        /// </summary>
        public static SimulatedController Current
        {
            get
            {
                lock (s_lock)
                {
                    if (s_current == null)
                    {
                        string path = Environment.GetEnvironmentVariable(DATA_FILE_VARIABLE);
                        if (string.IsNullOrEmpty(path))
                        {
                            path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DATA_FILE_NAME);
                        }
                        s_current = new SimulatedController(File.ReadAllText(path));
                    }
                    return s_current;
                }
            }
        }

        /// <summary>
        /// Replaces the controller by one described by the text, in the data file's form.
        /// </summary>
        public static SimulatedController Load(string text)
        {
            lock (s_lock)
            {
                s_current = new SimulatedController(text);
                return s_current;
            }
        }

        private SimulatedController(string text)
        {
            Slots = new List<ushort[]>();
            UnitName = "";
            Answers = true;
            for (int i = 0; i < CAMERA_COUNT; i++)
            {
                for (int preset = 0; preset < PRESET_COUNT; preset++)
                {
                    m_buffer[PresetAddress(i, preset) + SIZE_TEXT + 2] = 0xFFFF;
                }
            }

            foreach (string rawLine in text.Split('\n'))
            {
                string line = rawLine.Trim();
                int equals = line.IndexOf('=');
                if (line.Length == 0 || line.StartsWith("#", StringComparison.Ordinal) || equals < 0)
                {
                    continue;
                }
                SetValue(line.Substring(0, equals).Trim(), line.Substring(equals + 1).Trim());
            }
        }

        /// <summary>
        /// Buffer memory words, read as the unit serves them.
        /// </summary>
        public ushort[] Read(int address, int count)
        {
            lock (m_buffer)
            {
                ushort[] words = new ushort[count];
                Array.Copy(m_buffer, address, words, 0, count);
                return words;
            }
        }

        /// <summary>
        /// Writes buffer memory words. A nonzero request code written at G44001 makes the unit act on it.
        /// </summary>
        public void Write(int address, ushort[] words)
        {
            lock (m_buffer)
            {
                Array.Copy(words, 0, m_buffer, address, words.Length);
                if (address <= ADDR_REQUEST + 1 && ADDR_REQUEST + 1 < address + words.Length && m_buffer[ADDR_REQUEST + 1] != 0)
                {
                    RunRequest(m_buffer[ADDR_REQUEST + 1]);
                }
            }
        }

        /// <summary>
        /// Register (5), delete (6) or execute (7) the presets whose bits are set, then report in the camera's status word.
        /// </summary>
        private void RunRequest(ushort requestCode)
        {
            int dataAddress;
            ushort successCode;
            switch (requestCode)
            {
                case 5: dataAddress = ADDR_REGIST_DATA; successCode = 4; break;
                case 6: dataAddress = ADDR_DELETE_DATA; successCode = 6; break;
                case 7: dataAddress = ADDR_EXEC_DATA; successCode = 8; break;
                default: return;
            }
            int camera = m_buffer[dataAddress] - 1;
            int presetBits = m_buffer[dataAddress + 1];
            int statusAddress = ADDR_PTZ + SIZE_PTZ * camera + OFFSET_STATUS;

            ushort error = 0;
            if (m_buffer[ADDR_CAMERA + SIZE_CAMERA * camera] != 1)
            {
                error = ERROR_CAMERA_NOT_CONNECTED;
            }
            for (int preset = 0; error == 0 && preset < PRESET_COUNT; preset++)
            {
                if ((presetBits & (1 << preset)) == 0)
                {
                    continue;
                }
                int address = PresetAddress(camera, preset);
                if (requestCode == 5)
                {
                    Array.Copy(m_buffer, dataAddress + 2, m_buffer, address, SIZE_TEXT);
                    m_buffer[address + SIZE_TEXT + 2] = 0;
                }
                else if (requestCode == 6)
                {
                    Array.Clear(m_buffer, address, SIZE_TEXT);
                    m_buffer[address + SIZE_TEXT + 2] = 0xFFFF;
                }
                else if (m_buffer[address + SIZE_TEXT + 2] == 0xFFFF)
                {
                    error = ERROR_PRESET_NOT_REGISTERED;
                }
            }

            if (error != 0)
            {
                m_buffer[ADDR_REQUEST + 3] = error;
                m_buffer[statusAddress] = 0xFFFF;
            }
            else
            {
                m_buffer[statusAddress] = successCode;
            }
        }

        private static int PresetAddress(int camera, int preset)
        {
            return ADDR_PTZ + SIZE_PTZ * camera + OFFSET_PRESET + SIZE_PRESET * preset;
        }

        private void SetValue(string key, string value)
        {
            if (key == "unit.startio") { StartIO = Hex(value); return; }
            if (key == "unit.name") { UnitName = value; return; }
            if (key == "unit.code") { ProperCode = Hex(value); return; }
            if (key == "controller.answers") { Answers = (value == "yes"); return; }
            if (key == "request.source") { m_buffer[ADDR_REQUEST] = ushort.Parse(value, CultureInfo.InvariantCulture); return; }
            if (key == "slot")
            {
                string[] fields = value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                Slots.Add(new[] { Hex(fields[0]), Hex(fields[1]) });
                return;
            }

            // cameraN.field: camera block from 34000 and PTZ area from 38000, one each per camera
            int camera = key[6] - '1';
            int block = ADDR_CAMERA + SIZE_CAMERA * camera;
            int ptz = ADDR_PTZ + SIZE_PTZ * camera;
            switch (key.Substring(8))
            {
                case "status": m_buffer[block] = ushort.Parse(value, CultureInfo.InvariantCulture); break;
                case "ip": PutText(block + 1, 8, Encoding.ASCII.GetBytes(value)); break;
                case "port": m_buffer[block + 15] = ushort.Parse(value, CultureInfo.InvariantCulture); break;
                case "comment": PutText(block + 16, SIZE_TEXT, Encoding.Unicode.GetBytes(value)); break;
                case "maker": PutText(block + 48, SIZE_TEXT, Encoding.Unicode.GetBytes(value)); break;
                case "model": PutText(block + 80, SIZE_TEXT, Encoding.Unicode.GetBytes(value)); break;
                case "permission": m_buffer[ptz] = ushort.Parse(value, CultureInfo.InvariantCulture); break;
                case "preset":
                    // "number name": registers preset number (1 to 16) under that name
                    int space = (value + " ").IndexOf(' ');
                    int address = PresetAddress(camera, int.Parse(value.Substring(0, space), CultureInfo.InvariantCulture) - 1);
                    PutText(address, SIZE_TEXT, Encoding.Unicode.GetBytes(value.Substring(space).Trim()));
                    m_buffer[address + SIZE_TEXT + 2] = 0;
                    break;
            }
        }

        /// <summary>
        /// Puts bytes into words, low byte first, at most the given number of words.
        /// </summary>
        private void PutText(int address, int words, byte[] bytes)
        {
            for (int i = 0; i < words * 2; i++)
            {
                byte b = (i < bytes.Length) ? bytes[i] : (byte)0;
                m_buffer[address + i / 2] = (ushort)((i % 2 == 0) ? b : m_buffer[address + i / 2] | (b << 8));
            }
        }

        private static ushort Hex(string value)
        {
            return ushort.Parse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        }
    }
}
