// Stand-in for the host tool's connection to the programmable controller (unit selection, system
// monitor data, buffer memory access and the host's error message). It talks to SimulatedController,
// the plain stand-in for the controller and its camera unit.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.UnitToolCommonOperationController
{
    /// <summary>
    /// One unit code that the unit selection offers.
    /// </summary>
    public struct ST_GD2COMUIINTELLITOOL_UNITCODETYPE
    {
        public ushort wProperCode;
        public ushort wCorrProperCode;
        public ushort wCPUSeries;
    }

    public interface IUnitToolCommonOperationController
    {
        bool Initialize();
        bool SetInitialParameter(ref int error);

        void SetTitle(string title);
        void SetCodeFilterAry(ST_GD2COMUIINTELLITOOL_UNITCODETYPE[] filters, bool isFilterEnabled);
        int DoModal();

        uint GetStartIO();
        string GetStartIOString();
        string GetUnitName();
        ushort GetProperCode();
        uint GetSlotNoIO();

        bool GetSystemMonitorDataOpenForX(ref int setNo);
        bool GetSystemMonitorDataRunForX(int kind, int slotCount, int option, ref int dataCount, ref byte[] data, ref byte[] info, ref int setNo);
        bool GetSystemMonitorDataCloseForX(ref int setNo);

        bool DeviceAllReadOpen(ref int error);
        bool DeviceAllReadRun(ulong count, string device, ref ulong[] data, ref int error);
        bool DeviceAllReadClose(ref int error);
        bool DeviceAllWriteOpen(ref int error);
        bool DeviceAllWriteRun(ulong count, string device, ref ulong[] data, ref int error);
        bool DeviceAllWriteClose(ref int error);

        void ShowNaviErrorMessage();
    }

    public sealed class UnitToolCommonOperationControllerProxy : IUnitToolCommonOperationController, IDisposable
    {
        private const int DLG_OK = 1;
        private const int DLG_CANCEL = 2;
        private const int ERROR_NO_ANSWER = 1;
        private const int ERROR_NO_UNIT = 2;

        private ST_GD2COMUIINTELLITOOL_UNITCODETYPE[] m_filters = new ST_GD2COMUIINTELLITOOL_UNITCODETYPE[0];
        private bool m_isFilterEnabled;
        private string m_lastError = "";

        public bool Initialize()
        {
            return true;
        }

        public bool SetInitialParameter(ref int error)
        {
            error = 0;
            return true;
        }

        public void SetTitle(string title)
        {
        }

        public void SetCodeFilterAry(ST_GD2COMUIINTELLITOOL_UNITCODETYPE[] filters, bool isFilterEnabled)
        {
            m_filters = filters;
            m_isFilterEnabled = isFilterEnabled;
        }

        /// <summary>
        /// The unit selection: the controller's selected unit is taken (OK) when its code passes the filter.
        /// </summary>
        public int DoModal()
        {
            if (!m_isFilterEnabled || Array.Exists(m_filters, f => f.wProperCode == SimulatedController.Current.ProperCode))
            {
                return DLG_OK;
            }
            return DLG_CANCEL;
        }

        public uint GetStartIO()
        {
            return SimulatedController.Current.StartIO;
        }

        public string GetStartIOString()
        {
            return SimulatedController.Current.StartIO.ToString("X4", CultureInfo.InvariantCulture);
        }

        public string GetUnitName()
        {
            return SimulatedController.Current.UnitName;
        }

        public ushort GetProperCode()
        {
            return SimulatedController.Current.ProperCode;
        }

        public uint GetSlotNoIO()
        {
            return (uint)SimulatedController.Current.Slots.Count;
        }

        public bool GetSystemMonitorDataOpenForX(ref int setNo)
        {
            int error = 0;
            setNo = 1;
            return CheckAnswers(ref error);
        }

        /// <summary>
        /// Kind 5: each slot's start I/O (bits 4-11, then bits 12-15); kind 11: each slot's unit code, low byte first.
        /// </summary>
        public bool GetSystemMonitorDataRunForX(int kind, int slotCount, int option, ref int dataCount, ref byte[] data, ref byte[] info, ref int setNo)
        {
            int error = 0;
            if (!CheckAnswers(ref error) || (kind != 5 && kind != 11))
            {
                return false;
            }
            SimulatedController controller = SimulatedController.Current;
            dataCount = 0;
            for (int slot = 0; slot < slotCount && slot < controller.Slots.Count && dataCount + 1 < data.Length; slot++)
            {
                ushort value = (kind == 5) ? (ushort)(controller.Slots[slot][0] >> 4) : controller.Slots[slot][1];
                data[dataCount] = (byte)(value & 0xFF);
                data[dataCount + 1] = (byte)(value >> 8);
                dataCount += 2;
            }
            return true;
        }

        public bool GetSystemMonitorDataCloseForX(ref int setNo)
        {
            return true;
        }

        public bool DeviceAllReadOpen(ref int error)
        {
            return CheckAnswers(ref error);
        }

        public bool DeviceAllReadRun(ulong count, string device, ref ulong[] data, ref int error)
        {
            int address;
            if (!CheckAnswers(ref error) || !ParseDevice(device, ref error, out address))
            {
                return false;
            }
            ushort[] words = SimulatedController.Current.Read(address, (int)count);
            for (int i = 0; i < words.Length; i++)
            {
                data[i] = words[i];
            }
            return true;
        }

        public bool DeviceAllReadClose(ref int error)
        {
            return true;
        }

        public bool DeviceAllWriteOpen(ref int error)
        {
            return CheckAnswers(ref error);
        }

        public bool DeviceAllWriteRun(ulong count, string device, ref ulong[] data, ref int error)
        {
            int address;
            if (!CheckAnswers(ref error) || !ParseDevice(device, ref error, out address))
            {
                return false;
            }
            ushort[] words = new ushort[count];
            for (int i = 0; i < words.Length; i++)
            {
                words[i] = (ushort)data[i];
            }
            SimulatedController.Current.Write(address, words);
            return true;
        }

        public bool DeviceAllWriteClose(ref int error)
        {
            return true;
        }

        /// <summary>
        /// The host's message for the last failed call.
        /// </summary>
        public void ShowNaviErrorMessage()
        {
            MessageBox.Show(m_lastError, "Communication error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void Dispose()
        {
        }

        private bool CheckAnswers(ref int error)
        {
            if (SimulatedController.Current.Answers)
            {
                return true;
            }
            error = ERROR_NO_ANSWER;
            m_lastError = "The programmable controller does not answer.";
            return false;
        }

        /// <summary>
        /// Takes the buffer memory address out of "U(start I/O / 16, hex)\G(address)" of the selected unit.
        /// </summary>
        private bool ParseDevice(string device, ref int error, out int address)
        {
            address = 0;
            string unit = string.Format(CultureInfo.InvariantCulture, "U{0:X}\\G", SimulatedController.Current.StartIO / 16);
            if (!device.StartsWith(unit, StringComparison.Ordinal)
                || !int.TryParse(device.Substring(unit.Length), NumberStyles.None, CultureInfo.InvariantCulture, out address))
            {
                error = ERROR_NO_UNIT;
                m_lastError = string.Format(CultureInfo.InvariantCulture, "No unit answers to device {0}.", device);
                return false;
            }
            return true;
        }
    }
}
