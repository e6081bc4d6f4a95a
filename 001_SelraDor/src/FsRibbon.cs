/*
 * Adds the add-in's ribbon panel when Revit starts. One panel named after the application holds an
 * import button and an export button stacked vertically. Each button is bound by class name to a
 * command in this same assembly. Any exception while building the panel is shown in full and makes
 * startup report Failed; shutdown does nothing.
 */
using System;
using System.Windows.Forms;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace SelraDor
{
    /// <summary>
    /// FsRibbon(IExternalApplication)
    /// </summary>
    [Transaction( TransactionMode.Automatic )]
    [Journaling( JournalingMode.UsingCommandData )]
    [Regeneration( RegenerationOption.Manual)]

    public class FsRibbon : IExternalApplication
    {
        /// <summary>
        /// Method OnStartup (UIControlledApplication)
        /// </summary>
        /// <param name="application">UIControlledApplication</param>
        /// <returns>Result.Succeeded</returns>
        public Result OnStartup( UIControlledApplication application )
        {
            try
            {
                this.CreateFsRibbonPanel( application );

                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                // ex.ToString() shows the stack trace along with the message.
                System.Windows.Forms.MessageBox.Show(ex.ToString(), Properties.Resources.APPNAME);
                return Result.Failed;
            }
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }

        /// <summary>
        /// 工事仕上表関連付けリボンパネルを作成する
        /// </summary>
        /// <param name="application">UIControlledApplication</param>
        private void CreateFsRibbonPanel(UIControlledApplication application)
        {
            // アプリケーション名のリボンパネルを作る
            RibbonPanel ribbonPanel = application.CreateRibbonPanel(Properties.Resources.APPNAME);

            // FsImport コマンド登録
            PushButtonData pbDataFsImport = new PushButtonData(
                Properties.Resources.PUSHBTN_FSIMPORT,
                Properties.Resources.BTNTEXT_FSIMPORT,
                AddInPath,
                Properties.Resources.CMDNAME_FSIMPORT);

            // The command class name comes from resources and must equal the namespace-qualified
            // name of a command class in this assembly, such as SelraDor.Command.CmdFsImport, or
            // the button cannot start it.
            pbDataFsImport.ToolTip = Properties.Resources.TOOLTIP_FSIMPORT;

            // FsExport コマンド登録
            PushButtonData pbDataFsexport = new PushButtonData(
                Properties.Resources.PUSHBTN_FSEXPORT,
                Properties.Resources.BTNTEXT_FSEXPORT,
                AddInPath,
                Properties.Resources.CMDNAME_FSEXPORT);

            pbDataFsexport.ToolTip = Properties.Resources.TOOLTIP_FSEXPORT;
            // リボンパネルに、FsImport,FsExport ボタンを縦に並べて追加
            ribbonPanel.AddStackedItems(pbDataFsImport, pbDataFsexport);
        }

        #region プロパティ定義
        /// <summary>
        /// The path of this assembly's own file, read once when the class is first used; both
        /// buttons load their commands from this file.
        /// </summary>
        static String AddInPath = typeof(FsRibbon).Assembly.Location;
        #endregion

    }
}
