/*
 * Reads and writes word devices in an intelligent unit's buffer memory through a unit-tool
 * controller client, to show data for up to four cameras and to register, run and delete their
 * preset positions. Initialize must succeed before any device method runs, because every read and
 * write goes through m_dzClient. Each preset operation follows one handshake: claim the request
 * source at 44000 as the tool, write the parameters into the request area, write the request code
 * at 44001, poll that camera's status word, then zero 44000 and 44001. Camera data is laid out
 * with a stride of 500 words per camera, and PTZ data with a stride of 700. Any failed device
 * access shows one error message through the client.
 */
using System;
using Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.UnitToolCommonOperationController;
using Mileria.GXW3.Standard.Managed.Globalization;
using Mileria.GXW3.Resource.StringTable.Managed;


namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.CameraPresetTypeR
{
    /// <summary>
    /// カメラ設定ダイアログハンドラークラス
    /// </summary>
    internal class CameraPresetCabHandler
    {
        #region "エラーメッセージ表示の排他、リトライ設定"

        /// <summary>
        /// Guards ShowNaviErrorMessage together with m_lock, so only one error message is shown at
        /// a time.
        /// </summary>
        private object m_lockErrorMessage = new object();


        #region "リトライ設定"

        /// <summary>
        /// スリープ時間
        /// </summary>
        private const int SLEEP_MS = 5000;

        /// <summary>
        /// リトライ回数
        /// </summary>
        private const int SLEEP_LOOP_NUM = 6;

        #endregion

        /// <summary>
        /// 最大スロット数
        /// </summary>
        private const int SYSMON_MAXSLOT = 65;

        /// <summary>
        /// ダイアログが閉じられた時に帰ってくる値です(OKボタン押下)
        /// </summary>
        private const int DLG_OK = 1;
        #endregion

        #region "定数"

        /// <summary>
        /// Base of the request area. The SYSMEM_* offsets are added to it, so request code is
        /// 44001, error code is 44003, register data is 47025, execute data is 47059 and delete
        /// data is 47062.
        /// </summary>
        private const int OFFSET_SYSAREA = 44000; //要求エリアの先頭アドレス

        /// <summary>
        /// 正常終了(デバイス非依存)
        /// </summary>
        public const int CAMERA_NO_ERROR = 0;

        #region "カメラの基本情報１エリア"
        /// <summary>
        /// The offsets from this base match the word indexes that GetCameraInfo uses: IP at +1,
        /// port at +15, comment at +16, maker at +48, model at +80.
        /// </summary>
        private const int ADDR_CAMERA_ENABLE_STATUS = 34000; //カメラの状態
        private const int ADDR_CAMERA_IPADDRESS = 34001;    //カメラのIPアドレス(ASCII)
        private const int ADDR_CAMERA_TCPPORT = 34015; //カメラのTCPポート番号
        private const int ADDR_CAMERA_COMMENT = 34016; //カメラのコメント
        private const int ADDR_CAMERA_MAKER = 34048;   //カメラメーカー名
        private const int ADDR_CAMERA_MODEL = 34080;   //カメラ型式名
        #endregion

        #region "カメラの基本情報２エリア"
        private const int ADDR_CAMERA_CONNECT_STATUS = 34300; //カメラ接続状態
        #endregion

        #region "操作許可モードエリア"
        private const int ADDR_PERMISSION_MODE = 38000;    //操作許可モード(常時許可:0、プリセット実行のみ許可:1、常時禁止:2)
        #endregion

        #region "要求情報エリア"
        private const int ADDR_REQUEST_SOURCE = 38001;    //リクエスト発行元エリア(なし:0、ツールから:1、GOTから:2、ラダーから:3)
        private const int ADDR_REQUEST_STATUS = 38002;    //リクエスト状態エリア(エラー終了の場合はFFFF)
        #endregion

        #region "プリセットポジション情報エリア"
        private const int ADDR_PRESET_POSITION_NAME = 38010;    //プリセットポジション名
        #endregion

        #region "カメラ共通情報エリア"
        private const int ADDR_PTZ_VALUE = 38042;    //PTZ値
        #endregion

        //定数
        private const int BUFSIZE_CAMERAINFO_PER_CAMERA = 500;
        private const int BUFSIZE_PTZINFO_PER_CAMERA    = 700;
        private const int BUFSIZE_PRESETINFO_PER_PRESET =  40;

        #endregion
        #region "ダイアグ機能関係"

        /// <summary>
        /// Data kinds passed to GetSystemMonitorDataRunForX. CheckSysMonData uses XY_INFO for start
        /// I/O and UNIT_ONLYCODE for unit codes.
        /// </summary>
        private enum SYSMON_DATA : int
        {
            BASE_JISSO = 1,
            BASE_DOUSA = 2,
            UNIT_JISSO = 3,
            UNIT_DOUSA = 4,
            XY_INFO = 5,
            UNIT_DETAIL = 6,
            BASE_MON = 7,
            UNIT_ALLMON = 8,
            DETAIL_MON1 = 9,
            DETAIL_MON2 = 10,
            UNIT_ONLYCODE = 11,
            BASE_INFOALL = 12,
            SYSTEM_STATUS = 13,
            MULTI_INFO = 14,
            SUPPORT_INF = 15,
            ELECAP_INFO = 16,
            STOPELE_CNT = 17,
            UNIT_JISSO2 = 18,
        }
        /// <summary>
        /// Set while the client is showing an error message. ShowNaviErrorMessage checks it to drop
        /// a second message that is requested during display.
        /// </summary>
        private bool   m_lock      = false;


        #endregion
        #region "要求エリア関係"
        private const int SYSMEM_REQUEST_SOURCE = 0;
        private const int SYSMEM_REQUEST_PRESET = 1;
        private const int SYSMEM_ERROR_CODE     = 3;
        private const int SYSMEM_REGIST_PRESET_DATA = 3025;
        private const int SYSMEM_EXEC_PRESET_DATA   = 3059;
        private const int SYSMEM_DELETE_PRESET_DATA = 3062;

        /// <summary>
        /// Values of the request source word at 44000. Zero means the area is free.
        /// </summary>
        private enum REQUEST_SOURCE : ushort
        {
            NO_REQUEST = 0,
            TOOL = 1,
            GOT = 2,
            LADDER = 3,
        }
        /// <summary>
        /// Values written to the request code word at 44001 by RequestPresetPosition.
        /// </summary>
        private enum REQUEST_CODE : ushort
        {
            NO_REQUEST = 0,
            REGIST_PRESET = 5,
            DELETE_PRESET = 6,
            EXEC_PRESET = 7,
        }
        /// <summary>
        /// Status values polled at 38002 + 700 * camera. Each request code has its own success
        /// value, and 0xFFFF means failure for all of them.
        /// </summary>
        private enum PTZ_STATUS_CODE : ushort
        {
            REGIST_PRESET_SUCCESS = 4,
            DELETE_PRESET_SUCCESS = 6,
            EXEC_PRESET_SUCCESS = 8,
            FAILED = 0xFFFF,
        }

        #endregion

        #region "構造体宣言、データ"

        public enum PTZ_PERMISSION : ushort
        {
            ENABLE_MODE = 0,    //常時許可
            PRESET_MODE = 1,    //プリセットポジション実行のみ許可
            DISABLE_MODE = 2,   //常時禁止
        }
        /// <summary>
        /// Filled by GetCameraInfo. The string fields are decoded from word arrays with the
        /// trailing NUL padding removed.
        /// </summary>
        public struct STCAMERAINFO
        {
            public int    cameraConnectStatus;  //カメラの接続情報
            public string cameraIPAddress;      //IPアドレス
            public int    cameraTCPPortNo;      //ポート番号
            public string cameraComment;        //コメント
            public string cameraMaker;          //メーカー
            public string cameraModel;          //機種
        };
        /// <summary>
        /// Filled by GetPresetInfo. isRegisted depends only on a flag word that follows the name.
        /// </summary>
        public struct STPRESETINFO
        {
            public bool   isRegisted;          //プリセットポジション登録状態
            public string presetPositionName;  //プリセットポジション名
        }


        /// <summary>
        /// One entry per camera, and its length sets how many cameras ReadPTZPermission reads. Each
        /// entry stays DISABLE_MODE until a successful read replaces it.
        /// </summary>
        private PTZ_PERMISSION[] m_ptzPermission = 
            { PTZ_PERMISSION.DISABLE_MODE, PTZ_PERMISSION.DISABLE_MODE, 
              PTZ_PERMISSION.DISABLE_MODE, PTZ_PERMISSION.DISABLE_MODE };

        #endregion
        #region "初期化、破棄用関数"

        public CameraPresetCabHandler()
        {
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <returns></returns>
        public bool Initialize()
        {
            // Creates or reuses the client. A false result means no usable client exists.
            if (!GetCabClient())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// ダイアログを破棄すると同時に、
        /// 内部オブジェクトも破棄しなければならない 
        /// </summary>
        public void DisposeDzClient()
        {
            // The flag and the null check are both needed, because GetCabClient sets the flag only
            // after construction. Resetting both lets the next GetCabClient build a fresh client.
            if (m_isDzClientCreate)
            {
                if (null != m_dzClient)
                {
                    ((UnitToolCommonOperationControllerProxy)m_dzClient).Dispose();
                    m_dzClient = null;
                }
                m_isDzClientCreate = false;
            }
        }

        #endregion
        #region "補助関数"
        private string GetDeviceAddr(int realAddr)
        {
            // Builds a buffer memory device name from the unit's start I/O divided by 16 in hex
            // and the word address in decimal. For example, start I/O 0x40 and address 44000 give
            // "U4\G44000".
            return string.Format( Mileria.GXW3.Standard.Managed.Globalization.NumberFormat.DefaultInfo, "U{0:X}\\G{1:d}", m_dzClient.GetStartIO() / 16, realAddr);
        }

        private string GetUnicodeString(ulong[] src)
        {
            ushort[] tmpArr;
            byte[]   byteArr;

            // Each device word is held in a ulong. Only its low 16 bits are kept before the bytes
            // are laid out in memory order.
            tmpArr = new ushort[src.Length];
            for (int i = 0; i < src.Length; i++)
            {
                tmpArr[i] = (ushort)src[i];
            }

            byteArr = new byte[tmpArr.Length * sizeof(ushort)];
            System.Buffer.BlockCopy(tmpArr, 0, byteArr, 0, byteArr.Length);

            // Decodes the bytes as UTF-16, one character per word, so 32 words give up to 32
            // characters. Zero padding is trimmed from the end.
            return System.Text.Encoding.Unicode.GetString(byteArr).TrimEnd('\0');
        }

        private string GetASCIIString(ulong[] src)
        {
            ushort[] tmpArr;
            byte[]   byteArr;

            tmpArr = new ushort[src.Length];
            for (int i = 0; i < src.Length; i++)
            {
                tmpArr[i] = (ushort)src[i];
            }

            byteArr = new byte[tmpArr.Length * sizeof(ushort)];
            System.Buffer.BlockCopy(tmpArr, 0, byteArr, 0, byteArr.Length);


            // Both bytes of every word are decoded as ASCII, so 8 words give up to 16 characters.
            return System.Text.Encoding.ASCII.GetString(byteArr).TrimEnd('\0');
        }

        #endregion
        #region "共有情報"

        /// <summary>
        /// 操作権限モードを全カメラ分読む
        /// </summary>
        /// <returns></returns>
        public bool ReadPTZPermission()
        {
            for (int i = 0; i < m_ptzPermission.Length; i++)
            {
                ulong[] readData = new ulong[1];
                // Reads one word per camera at 38000 + 700 * i. A failure returns at once, so the
                // cameras before it keep their new values and the later ones keep their old
                // values.
                if (!ReadPcDeviceData(GetDeviceAddr(ADDR_PERMISSION_MODE + BUFSIZE_PTZINFO_PER_CAMERA * i), ref readData))
                {
                    return false;
                }
                m_ptzPermission[i] = (PTZ_PERMISSION)((ushort)readData[0]);
            }
            return true;
        }

        /// <summary>
        /// 操作権限を返す
        /// </summary>
        /// <param name="cameraNo"></param>
        /// <returns></returns>
        public PTZ_PERMISSION GetPTZPermission(int cameraNo)
        {
            // cameraNo is zero-based, from 0 to 3. Any other value throws
            // IndexOutOfRangeException.
            return m_ptzPermission[cameraNo];
        }

        /// <summary>
        /// 要求可能かどうかを確認する
        /// </summary>
        /// <param name="requestAlready">trueは他から要求中</param>
        /// <param name="requestSource"></param>
        /// <returns></returns>
        public bool IsRequestEnable(out bool requestAlready, out string requestSource)
        {
            //要求元エリア
            requestAlready  = false;
            // A false result has two meanings. With requestAlready false, the read failed. With
            // requestAlready true, another source already holds the area, and this includes a tool
            // request that was not cleared.
            requestSource = "";
            ulong[] readData = new ulong[1];
            // Reads the request source word at 44000.
            if (!ReadPcDeviceData(GetDeviceAddr(OFFSET_SYSAREA), ref readData))
            {
                return false;
            }

            REQUEST_SOURCE requireSource = (REQUEST_SOURCE)((ushort)readData[0]);
            if (requireSource != REQUEST_SOURCE.NO_REQUEST)
            {
                requestAlready = true;
                // Only sources 1 to 3 have a display name. The string ID is IDS_INTELLIPRESET_TOOL +
                // source - 1. Any other nonzero value leaves requestSource empty.
                if ( REQUEST_SOURCE.TOOL <= requireSource && requireSource <= REQUEST_SOURCE.LADDER)
                {
                    using (StringTable stringTable = StringTable.CreateStringTable(this))
                    {
                        // The display name is chosen from the raw word value, so it depends on
                        // three consecutive string IDs that start at IDS_INTELLIPRESET_TOOL.
                        requestSource = stringTable.GetString(StringID.IDS_INTELLIPRESET_TOOL + (int)readData[0] - 1);
                    }
                }
                return false;
            }
            return true;
        }

        #endregion
        #region "カメラ、プリセット情報"

        /// <summary>
        /// カメラ情報取得
        /// </summary>
        /// <returns></returns>
        public bool GetCameraInfo(ref STCAMERAINFO[] cameraInfo)
        {
            for (int i = 0; i < cameraInfo.Length; i++)
            {
                // Reads 300 words for each camera starting at 34000 + 500 * i. Of these, only
                // words 0 to 111 are decoded below. The array length sets the camera count, and
                // the first failed read stops the loop and leaves the later entries unchanged.
                ulong[] readData = new ulong[300];
                if (!ReadPcDeviceData(GetDeviceAddr(ADDR_CAMERA_ENABLE_STATUS + BUFSIZE_CAMERAINFO_PER_CAMERA * i), ref readData))
                {
                    return false;
                }
                // Word 0, which is the camera status word at 34000, fills cameraConnectStatus.
                cameraInfo[i].cameraConnectStatus = (int)readData[0];

                ulong[] forCameraIPAddress = new ulong[8];
                // Words 1 to 8 hold the IP address as ASCII, two characters per word.
                System.Array.Copy( readData, 1, forCameraIPAddress, 0, forCameraIPAddress.Length);
                cameraInfo[i].cameraIPAddress = GetASCIIString(forCameraIPAddress);

                // Word 15 holds the TCP port number.
                cameraInfo[i].cameraTCPPortNo = (int)readData[15];

                ulong[] forCameraComment = new ulong[32];
                System.Array.Copy(readData, 16, forCameraComment, 0, forCameraComment.Length);
                cameraInfo[i].cameraComment = GetUnicodeString(forCameraComment);

                ulong[] forCameraMaker = new ulong[32];
                System.Array.Copy(readData, 48, forCameraMaker, 0, forCameraMaker.Length);
                cameraInfo[i].cameraMaker = GetUnicodeString(forCameraMaker);

                ulong[] forCameraModel = new ulong[32];
                System.Array.Copy(readData, 80, forCameraModel, 0, forCameraModel.Length);
                cameraInfo[i].cameraModel = GetUnicodeString(forCameraModel);
            }
            return true;
        }

        /// <summary>
        /// プリセット位置情報取得
        /// </summary>
        /// <param name="cameraNo"></param>
        /// <param name="presetInfo"></param>
        /// <returns></returns>
        public bool GetPresetInfo(int cameraNo, ref STPRESETINFO[] presetInfo)
        {
            // Reads the whole preset table for one camera in a single access, 40 words per preset
            // starting at 38010 + 700 * cameraNo. For example, 10 presets read 400 words.
            ulong[] readData = new ulong[BUFSIZE_PRESETINFO_PER_PRESET * presetInfo.Length];
            if (!ReadPcDeviceData(GetDeviceAddr(ADDR_PRESET_POSITION_NAME + BUFSIZE_PTZINFO_PER_CAMERA * cameraNo), ref readData))
            {
                return false;
            }
            for (int i = 0; i < presetInfo.Length; i++)
            {
                ulong[] stName = new ulong[32];
                // Words 0 to 31 of each 40-word entry hold the name. For preset 2 these are words
                // 80 to 111 of the buffer.
                System.Array.Copy( readData, BUFSIZE_PRESETINFO_PER_PRESET * i , stName, 0, stName.Length);
                presetInfo[i].presetPositionName = GetUnicodeString(stName);
                ulong[] regist = new ulong[3];
                System.Array.Copy(readData, BUFSIZE_PRESETINFO_PER_PRESET * i + stName.Length, regist, 0, regist.Length);
                // The third word after the name, at offset 34 in the entry, is the registration
                // flag. 0xFFFF means the preset is not registered, and any other value counts as
                // registered.
                if (0xFFFF == regist[2])
                {
                    presetInfo[i].isRegisted = false;
                }
                else
                {
                    presetInfo[i].isRegisted = true;
                }
            }
            return true;
        }

        /// <summary>
        /// プリセット位置実行
        /// </summary>
        /// <param name="cameraNo"></param>
        /// <param name="presetPositionNo"></param>
        /// <param name="errorCode">エラーコード</param>
        /// <returns></returns>
        public bool ExecPresetPosition(int cameraNo, int presetPositionNo, out int errorCode)
        {
            errorCode = CAMERA_NO_ERROR;

            // Claims the request area as the tool. If this fails, nothing was written, so no
            // clearing is needed.
            if (!RequestToolReady())
            {
                return false;
            }

            // The camera number is written one-based, so camera 0 becomes 1. The three words go to
            // 47059.
            ulong[] writeData = { (ulong)cameraNo + 1 ,(ulong)presetPositionNo ,800};
            if (!WritePcDeviceData(GetDeviceAddr(OFFSET_SYSAREA + SYSMEM_EXEC_PRESET_DATA), ref writeData))
            {
                // Releases the claimed source so that the area is free again.
                ClearRequestArea();
                return false;
            }

            // errorCode is nonzero only when the unit reported failure and its error word could be
            // read.
            if (!RequestPresetPosition(cameraNo, REQUEST_CODE.EXEC_PRESET, PTZ_STATUS_CODE.EXEC_PRESET_SUCCESS, out errorCode))
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// プリセット位置登録
        /// </summary>
        /// <param name="cameraNo"></param>
        /// <param name="presetPositionNo"></param>
        /// <param name="presetPositionName"></param>
        /// <param name="errorCode">エラーコード</param>
        /// <returns></returns>
        public bool RegistPresetPosition(int cameraNo, int presetPositionNo, string presetPositionName, out int errorCode)
        {
            errorCode = CAMERA_NO_ERROR;

            if (!RequestToolReady())
            {
                return false;
            }

            // Layout at 47025: the one-based camera number, the preset number, then 32 words of
            // UTF-16 name.
            ulong[] writeData = new ulong[34];
            writeData[0] = (ulong)cameraNo + 1;
            writeData[1] = (ulong)presetPositionNo;
            ushort[] forConvertUnicode = new ushort[32];
            byte[] toUnicode = System.Text.Encoding.Unicode.GetBytes(presetPositionName);

            // Precondition: the name must fit in 64 bytes, which is 32 UTF-16 code units, or
            // BlockCopy throws ArgumentException. Shorter names leave zero words, which
            // GetUnicodeString trims when the name is read back.
            System.Buffer.BlockCopy(toUnicode, 0, forConvertUnicode, 0, toUnicode.Length);
            for (int i = 0; i < forConvertUnicode.Length; i++)
            {
                // Each UTF-16 code unit becomes one device word.
                writeData[i + 2] = forConvertUnicode[i];
            }
            if (!WritePcDeviceData(GetDeviceAddr(OFFSET_SYSAREA + SYSMEM_REGIST_PRESET_DATA), ref writeData))
            {
                ClearRequestArea();
                return false;
            }

            if (!RequestPresetPosition(cameraNo, REQUEST_CODE.REGIST_PRESET, PTZ_STATUS_CODE.REGIST_PRESET_SUCCESS, out errorCode))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// プリセット位置削除
        /// </summary>
        /// <param name="cameraNo"></param>
        /// <param name="presetPositionNo"></param>
        /// <param name="errorCode">エラーコード</param>
        /// <returns></returns>
        public bool DeletePresetPosition(int cameraNo, int presetPositionNo, out int errorCode)
        {
            errorCode = CAMERA_NO_ERROR;

            if (!RequestToolReady())
            {
                return false;
            }

            // Two words go to 47062: the one-based camera number and the preset number.
            ulong[] writeData = { (ulong)cameraNo + 1, (ulong)presetPositionNo};
            if (!WritePcDeviceData(GetDeviceAddr(OFFSET_SYSAREA + SYSMEM_DELETE_PRESET_DATA), ref writeData))
            {
                ClearRequestArea();
                return false;
            }

            if (!RequestPresetPosition(cameraNo, REQUEST_CODE.DELETE_PRESET, PTZ_STATUS_CODE.DELETE_PRESET_SUCCESS, out errorCode))
            {
                return false;
            }

            return true;
        }
        #endregion

        #region "要求元設定"
        /// <summary>
        /// 要求元にツールを設定する
        /// </summary>
        /// <returns></returns>
        public bool RequestToolReady()
        {
            // Writes 1 at 44000 without checking the current owner. Callers check IsRequestEnable
            // first when they need to.
            ulong[] writeData = { (ulong)REQUEST_SOURCE.TOOL };  //ツールから
            if (!WritePcDeviceData(GetDeviceAddr(OFFSET_SYSAREA), ref writeData))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 要求元と要求コードをクリアする
        /// </summary>
        /// <returns></returns>
        private bool ClearRequestArea()
        {
            // Two zero words clear both the source at 44000 and the request code at 44001 in one
            // write.
            ulong[] reinit = new ulong[2];
            return WritePcDeviceData(GetDeviceAddr(OFFSET_SYSAREA), ref reinit);
        }
        #endregion

        #region "プリセット共通処理"

        /// <summary>
        /// プリセット処理の要求を行い、完了を待つ
        /// </summary>
        /// <param name="cameraNo"></param>
        /// <param name="requestCode"></param>
        /// <param name="successCode"></param>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        private bool RequestPresetPosition(int cameraNo, REQUEST_CODE requestCode, PTZ_STATUS_CODE successCode, out int errorCode)
        {
            errorCode = CAMERA_NO_ERROR;
            bool success = false;
            // The request code is written only after the parameters are in place, so the unit
            // reads complete data when it sees the code.
            ulong[] writeData = {(ushort)requestCode};
            if ( !WritePcDeviceData(GetDeviceAddr(OFFSET_SYSAREA + SYSMEM_REQUEST_PRESET), ref writeData) ) 
            {
                // A failed code write still clears the source, so the area is not left claimed.
                ClearRequestArea();
                return false;
            }

            //5秒間隔でリクエスト状態を最大7回確認する
            for(int i=0; i <= SLEEP_LOOP_NUM; i++)
            {
                // Polls the status of the camera being operated at 38002 + 700 * cameraNo. A
                // non-final status sleeps 5 s, including after the seventh read, so a timeout
                // blocks the calling thread for about 35 s.
                ulong[] readData = new ulong[1];
                if (!ReadPcDeviceData(GetDeviceAddr(ADDR_REQUEST_STATUS + BUFSIZE_PTZINFO_PER_CAMERA * cameraNo),  ref readData))
                {
                    break;
                }
                if ((ushort)successCode == (ushort)readData[0])
                {   //成功状態になった
                    success = true;
                    break;
                }
                else if ((ushort)PTZ_STATUS_CODE.FAILED == (ushort)readData[0])
                {   //失敗状態になった
                    ulong[] readError = new ulong[1];
                    // On failure, the unit's detail code is read from 44003. If that read fails,
                    // errorCode stays 0.
                    if (!ReadPcDeviceData(GetDeviceAddr(OFFSET_SYSAREA + SYSMEM_ERROR_CODE), ref readError))
                    {
                        break;
                    }
                    errorCode = (int)readError[0];
                    break;
                }
                else
                {
                    System.Threading.Thread.Sleep(SLEEP_MS);
                }
            }

            // Writes two zero words at 44000 and 44001. This clears the request source and the
            // request code after success, failure, timeout or a failed read. A timeout or a failed
            // read returns false with errorCode still 0.
            if (!ClearRequestArea())
            {
                return false;
            }
            return success;
        }

        #endregion

        #region "ユニットチェック"
        /// <summary>
        /// システム監視データからアクセス先ユニットが対象ユニットか確認する
        /// </summary>
        /// <param name="unitUnmatch"></param>
        /// <returns></returns>
        public bool CheckSysMonData(out bool unitUnmatch)
        {
            bool match = false;
            // Byte buffers for the system monitor results. They are read as pairs of bytes per
            // slot, low byte first.
            byte[] no  = new byte[BUFSIZE_CAMERAINFO_PER_CAMERA];
            byte[] eia = new byte[BUFSIZE_CAMERAINFO_PER_CAMERA];
            byte[] ird = new byte[42];
            int dtNumber = -1, setNo = 0;

            unitUnmatch = false;  

            // The result is ignored, and the null check below decides whether the unit can be
            // checked.
            GetCabClient();
            if (null != m_dzClient)
            {
                // When opening fails, the method returns without calling close, and it returns
                // false with unitUnmatch also false.
                if(m_dzClient.GetSystemMonitorDataOpenForX(ref setNo) == false)  
                {
                    ShowNaviErrorMessage();
                    return false;
                }
                
                // Both reads ask for one record for the client's slot. A failure of either shows
                // an error and leaves both outputs false.
                if (m_dzClient.GetSystemMonitorDataRunForX((int)SYSMON_DATA.XY_INFO, (int)m_dzClient.GetSlotNoIO(), 1, ref dtNumber, ref no, ref ird, ref setNo) == false)
                {
                    ShowNaviErrorMessage();
                }
                else if (m_dzClient.GetSystemMonitorDataRunForX((int)SYSMON_DATA.UNIT_ONLYCODE, (int)m_dzClient.GetSlotNoIO(), 1, ref dtNumber, ref eia, ref ird, ref setNo) == false)
                {
                    ShowNaviErrorMessage();
                }
                else
                {
                    // Once both reads succeed, the unit is treated as unmatched unless the scan
                    // below finds its start I/O with the expected code.
                    unitUnmatch = true;

                    // The scan stops at dtNumber bytes or at 65 slots of two bytes, whichever
                    // comes first.
                    for (int loopNo = 0; loopNo < dtNumber && loopNo < SYSMON_MAXSLOT * 2; loopNo += 2)     
                    {
                        // Rebuilds a start I/O from its two bytes as high << 12 plus low << 4. For
                        // example, low 0x04 and high 0x00 give 0x40.
                        if ((ushort)((no[loopNo+1] << 12) + (no[loopNo] << 4)) == m_dzClient.GetStartIO())
                        {   //該当する先頭I/Oが見つかれば
                            // Compares the slot's 16-bit unit code, high byte << 8 plus low byte,
                            // with the code the client expects.
                            if ((ushort)((eia[loopNo + 1] << 8) + eia[loopNo]) != m_dzClient.GetProperCode())    //ユニットのコードを比較する
                            {
                                break;
                            }
                            else
                            {
                                match = true;
                                unitUnmatch = false;
                            }
                            break;
                        }
                    }
                }
                // Runs after every path that opened the monitor, whether or not it succeeded.
                m_dzClient.GetSystemMonitorDataCloseForX(ref setNo);
            }
            return match;
        }

        #endregion

        #region "デバイスアクセス"

        /// <summary>
        /// デバイスにデータを書き込む
        /// </summary>
        /// <param name="lpszDeviceName"></param>
        /// <param name="wAryData"></param>
        /// <returns></returns>
        private bool WritePcDeviceData(string lpszDeviceName,ref ulong[] wAryData)
        {
            bool bRet = true;
            int err = 0;
            // Opens, writes and closes. Close runs whenever open succeeded, even if the write
            // failed. The word count is the array length, and err is not examined.
            bRet = m_dzClient.DeviceAllWriteOpen(ref err);
            if (bRet)
            {
                bRet = m_dzClient.DeviceAllWriteRun( (ulong)wAryData.Length, lpszDeviceName, ref wAryData, ref err);
                m_dzClient.DeviceAllWriteClose(ref err);
            }
            if (!bRet)
            {
                ShowNaviErrorMessage();
            }
            return bRet;
        }

        /// <summary>
        /// デバイスからデータを読み出す
        /// </summary>
        /// <param name="lpszDeviceName"></param>
        /// <param name="wAryData"></param>
        /// <returns></returns>
        private bool ReadPcDeviceData(string lpszDeviceName, ref ulong[] wAryData)
        {
            bool ret = false;
            int err = 0;
            // Same pattern as the write path. On success the read fills wAryData, so the caller
            // sizes the array to the number of words it wants.
            ret = m_dzClient.DeviceAllReadOpen(ref err);
            if (ret)
            {
                ret = m_dzClient.DeviceAllReadRun((ulong)wAryData.Length, lpszDeviceName, ref wAryData, ref err);
                m_dzClient.DeviceAllReadClose(ref err);
            }
            if (!ret)
            {
                ShowNaviErrorMessage();
            }
            return ret;
        }

        #endregion
        #region "ユニット情報"

        //ユニット名を取得する
        public string GetUnitName()
        {
            // Needs a client from Initialize. Without one, m_dzClient is null.
            return m_dzClient.GetUnitName();
        }

        //先頭I/O文字列を取得する
        public string GetStartIOString()
        {
            return m_dzClient.GetStartIOString();
        }
        #endregion
        #region "クライアント生成"

        /// <summary>
        /// Shared by every device access in this class. It is created by GetCabClient and released
        /// by DisposeDzClient.
        /// </summary>
        private UnitToolCommonOperationController.IUnitToolCommonOperationController m_dzClient;
        private bool m_isDzClientCreate = false;

        /// <summary>
        /// DZクライアントの生成と接続を行う
        /// </summary>
        /// <returns></returns>
        private bool GetCabClient()
        {
            bool ret;

            // The client is created once and reused until DisposeDzClient. A client whose
            // initialization failed is released at once, so the next call creates a new one.
            if (null != m_dzClient)
            {
                return true;
            }

            m_dzClient = new UnitToolCommonOperationControllerProxy();
            if (null == m_dzClient)
            {
                return false;
            }
            // Set before initialization, so that the DisposeDzClient calls below release this
            // client on failure.
            m_isDzClientCreate = true;

            ret = m_dzClient.Initialize();
            if (!ret)
            {
                DisposeDzClient();
                return false;
            }

            int initError = 0;
            // Both the return value and initError must show success. Otherwise the client is
            // released and the next call starts over.
            ret = m_dzClient.SetInitialParameter(ref initError);
            if (!ret)
            {
                DisposeDzClient();
                return false;
            }
            if (initError != CAMERA_NO_ERROR)
            {
                DisposeDzClient();
                return false;
            }

            return true;
        }
        #endregion
        #region "ユニット選択"
        public bool ShowUnitSelectDlg()
        {
            string unitSelectDlgTitle = "";
            using (StringTable stringTable = StringTable.CreateStringTable(this))
            {
                unitSelectDlgTitle = stringTable.GetString(StringID.IDS_INTELLIPRESET_UNIT_SELECT_DLG_BAR);
            }

            // The title comes from the string table and is set before the dialog opens.
            m_dzClient.SetTitle(unitSelectDlgTitle);

            // Limits the selectable units to the one code entry defined here. The dialog's
            // selection is then held by the client, and GetStartIO and GetSlotNoIO read it.
            ST_GD2COMUIINTELLITOOL_UNITCODETYPE[] stSFD2COMUIINTELLITOOL_UnitCodeType = {
                new ST_GD2COMUIINTELLITOOL_UNITCODETYPE()
                {      wProperCode = 0x6481,
                       wCorrProperCode = 0,
                       wCPUSeries = 3
                }
            };
            m_dzClient.SetCodeFilterAry(stSFD2COMUIINTELLITOOL_UnitCodeType, true);

            // Any close other than OK returns false.
            if (DLG_OK != m_dzClient.DoModal())
            {   //OK以外で帰ってくる
                return false;
            }
            return true;
        }
        /// <summary>
        /// エラーメッセージを表示する 
        /// 表示中の多重表示は行わない
        /// </summary>
        private void ShowNaviErrorMessage()
        {
            // The flag is checked before the lock is taken, so a request made while a message is
            // displayed returns at once instead of waiting and then showing a second message.
            if (m_lock)
            {	//2回発行は阻止しなければならない
                return;
            }
            lock (m_lockErrorMessage)
            {
                m_lock = true;
                // The flag stays set for as long as the client's message is shown, and it is
                // cleared only when the call returns normally.
                m_dzClient.ShowNaviErrorMessage();
                m_lock = false;
            }
        }

        #endregion
    }
}
