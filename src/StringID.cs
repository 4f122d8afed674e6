using Mileria.GXW3.Resource.StringTable.Managed;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.CameraPresetTypeR
{
    internal class StringID
    {
        #region カメラプリセット登録ユニット選択ダイアログ

        /// <summary>
        /// ダイアログ バー
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_UNIT_SELECT_DLG_BAR = (GXW3StringID)2000001;

        /// <summary>
        /// カメラプリセット登録ユニット選択 ダイアログ バー
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_DLG_BAR = (GXW3StringID)2000002;

        /// <summary>
        /// 操作案内（カメラプリセット登録ユニット選択）
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_OPERATION_GUIDANCE = (GXW3StringID)2000003;

        /// <summary>
        /// カメラリスト グループボックス
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_CAMERA_GROUPBOX = (GXW3StringID)2000011;

        /// <summary>
        ///  対象カメラ
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_TARGET_CAMERA = (GXW3StringID)2000012;

        /// <summary>
        ///  カメラNo.
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_CAMERA_NO = (GXW3StringID)2000013;

        /// <summary>
        ///  画角
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_VIEW = (GXW3StringID)2000014;

        /// <summary>
        ///  メーカー
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_CAMERA_MAKER = (GXW3StringID)2000015;

        /// <summary>
        ///  型番
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_CAMERA_MODEL = (GXW3StringID)2000016;

        /// <summary>
        ///  コメント
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_CAMERA_COMMENT = (GXW3StringID)2000017;

        /// <summary>
        ///  カメラIPアドレス
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_CAMERA_IPADDR = (GXW3StringID)2000018;

        /// <summary>
        /// プリセット グループボックス
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_PRESET_GROUPBOX = (GXW3StringID)2000021;

        /// <summary>
        ///  一覧
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_PRESET_GUIDANCE = (GXW3StringID)2000022;

        /// <summary>
        ///  プリセットNo.
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_PRESET_NO = (GXW3StringID)2000023;

        /// <summary>
        ///  プリセット名
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_PRESET_NAME = (GXW3StringID)2000024;

        /// <summary>
        ///  登録状態
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_REGIST_STATE = (GXW3StringID)2000025;

        /// <summary>
        ///  未設定
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_NOSET = (GXW3StringID)2000026;

        /// <summary>
        ///  設定済
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_SETTING = (GXW3StringID)2000027;

        /// <summary>
        /// 移動ボタン
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_MOVE = (GXW3StringID)2000028;

        /// <summary>
        /// 実行ボタン
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_EXEC = (GXW3StringID)2000029;

        /// <summary>
        /// 移動中ボタン
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_MOVING = (GXW3StringID)2000030;

        /// <summary>
        /// 登録ボタン
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_REGIST = (GXW3StringID)2000031;

        /// <summary>
        /// 削除ボタン
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_DELETE = (GXW3StringID)2000032;

        /// <summary>
        /// 実行中ボタン
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_RUNNING = (GXW3StringID)2000033;

        /// <summary>
        /// 閉じるボタン
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_CLOSE = (GXW3StringID)2000041;

        #endregion カメラプリセット登録ユニット選択ダイアログ

        #region カメラプリセット登録ダイアログ

        /// <summary>
        /// カメラプリセット登録 ダイアログ バー
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_REGIST_DLG_BAR = (GXW3StringID)3000001;

        /// <summary>
        /// 操作案内（カメラプリセット登録）
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_REGIST_OPERATION_GUIDANCE = (GXW3StringID)3000002;

        /// <summary>
        /// プリセットリスト グループボックス
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_REGIST_GROUPBOX = (GXW3StringID)3000003;

        /// <summary>
        ///  プリセットNo.
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_REGIST_NO = (GXW3StringID)3000004;

        /// <summary>
        ///  プリセット名
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_REGIST_NAME = (GXW3StringID)3000005;

        #endregion カメラプリセット登録ダイアログ

        #region カメラプリセット削除ダイアログ

        /// <summary>
        /// カメラプリセット削除 ダイアログ バー
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_DELETE_DLG_BAR = (GXW3StringID)3000006;

        /// <summary>
        /// 操作案内（カメラプリセット削除）
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_DELETE_OPERATION_GUIDANCE = (GXW3StringID)3000007;

        /// <summary>
        /// プリセットリスト グループボックス
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_DELETE_GROUPBOX = (GXW3StringID)3000008;

        /// <summary>
        ///  全選択ボタン
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_DELETE_SELECT_ALL = (GXW3StringID)3000009;

        /// <summary>
        ///  全解除ボタン
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_DELETE_RELEASE_ALL = (GXW3StringID)3000010;

        /// <summary>
        /// 対象
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_TARGET = (GXW3StringID)3000011;

        /// <summary>
        /// OKボタン
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_OK = (GXW3StringID)3000012;

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_CANCEL = (GXW3StringID)3000013;

        #endregion カメラプリセット削除ダイアログ

        #region 共通メッセージ
        /// <summary>
        /// カメラと通信中を示すメッセージ
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_CAMERA_OPERATING_MESSAGE = (GXW3StringID)4000002;

        /// <summary>
        /// 選択プリセットへの移動未完メッセージ
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_MOVE_NOT_COMP_MESSAGE = (GXW3StringID)4000003;

        /// <summary>
        /// 選択プリセットへの移動完了メッセージ
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_MOVE_COMP_MESSAGE = (GXW3StringID)4000004;

        /// <summary>
        /// プリセットメッセージ_未設定(カメラプリセット移動時未完メッセージ)
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_MOVE_NOT_COMP_MESSAGE_S = (GXW3StringID)4000005;

        /// <summary>
        /// カメラが選択されていない場合に通知が送られるメッセージ
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_CAMERA_NOT_SET_MESSAGE = (GXW3StringID)4000006;

        /// <summary>
        /// PTZ権限取得メッセージ
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_PTZ_PERMISSION_MESSAGE = (GXW3StringID)4000007;

        #endregion

        #region プリセット登録メッセージ
        /// <summary>
        /// プリセット登録既存メッセージ
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_PRESET_ALREADY_MESSAGE = (GXW3StringID)4000008;

        /// <summary>
        /// プリセット登録未完メッセージ
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_REGIST_NOT_COMP_MESSAGE = (GXW3StringID)4000009;

        /// <summary>
        /// プリセット登録未完メッセージ_未設定
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_REGIST_NOT_COMP_MESSAGE_S = (GXW3StringID)4000010;

        /// <summary>
        /// プリセット登録完了メッセージ
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_REGIST_COMP_MESSAGE = (GXW3StringID)4000011;

        /// <summary>
        /// プリセット登録失敗：禁則文字表示
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_PROHIBIT_CHARACTERS_MESSAGE = (GXW3StringID)4000012;

        #endregion

        #region プリセット削除メッセージ

        /// <summary>
        /// プリセット削除確認メッセージ
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_DELETE_CONF_MESSAGE = (GXW3StringID)4000013;

        /// <summary>
        /// プリセット削除失敗_未設定メッセージ
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_CANNOT_DELETE_ITEMS_MESSAGE = (GXW3StringID)4000014;

        /// <summary>
        /// プリセット削除未完メッセージ
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_DELETE_NOT_COMP_MESSAGE = (GXW3StringID)4000015;

        /// <summary>
        /// プリセット削除未完メッセージ_未設定
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_DELETE_NOT_COMP_MESSAGE_S = (GXW3StringID)4000016;

        /// <summary>
        /// プリセット削除完了メッセージ
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_DELETE_COMP_MESSAGE = (GXW3StringID)4000017;

        #endregion プリセット削除メッセージ

        #region 重要メッセージ

        /// <summary>
        /// ツール取得したユニット種別とプログラムのユニット種別とが不一致時に通知が送られるメッセージ
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_ERR_UNITMISSMATCH = (GXW3StringID)4000101;

        #endregion

        #region 共通文字列

        /// <summary>
        /// ツール
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_TOOL = (GXW3StringID)4000201;

        /// <summary>
        /// 取得
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_GOT = (GXW3StringID)4000202;

        /// <summary>
        /// プログラム
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_PROGRAM = (GXW3StringID)4000203;

        /// <summary>
        /// プリセット登録削除
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_PRESET_REGIST_DELETE = (GXW3StringID)4000204;

        /// <summary>
        /// プリセット登録削除実行
        /// </summary>
        public const GXW3StringID IDS_INTELLIPRESET_PRESET_REGIST_DELETE_EXEC = (GXW3StringID)4000205;

        #endregion 共通文字列
    }
}
