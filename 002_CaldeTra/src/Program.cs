/*
 * Installs or removes a Revit add-in manifest. Main picks the mode from its arguments, or from a
 * dialog in RunManual when there are none, and returns 0 or -1 as the exit code.
 * CreateAddInManifest builds a manifest with one application and two commands, then writes it into
 * the all-users add-in folder of the first installed Revit 2013 found. DeleteAddInManifest removes
 * that same file from the same folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Autodesk.RevitAddIns;
using CaldeTra.Properties;

namespace CaldeTra
{
    // このクラスはAddInインストレーラ用のアプリケーションです
    public class Program
    {
        //************************************************************
        // アドインインストレーラが起動された際に最初に呼び出される関数です
        //************************************************************
        private static int Main(string[] arg)
        {

            //Revitに専用メニューを追加する
            if (arg.Length < 1)
            {
                // With no arguments the user chooses in a dialog, and Main still returns 0
                // whatever the outcome.
                RunManual();
            }
            else if ( arg[0].Contains("0"))
            {
                // The mode test uses Contains and the "0" check comes first, so an argument such
                // as "10" also creates the manifest. That mode needs the DLL path in arg[1] and
                // fails with -1 without it.
                if (arg.Length < 2) return -1;
                string DLLPath = arg[1];
                CreateAddInManifest(DLLPath);
            }
            
            //Revitから専用メニューを削除する
            else if (arg[0].Contains("1"))
            {
                // A false result here only comes from File.Delete throwing. A missing manifest or
                // no Revit 2013 both count as success.
                if (!DeleteAddInManifest()) return -1;
            }
            else
            {
                return -1;
            }
            return 0;
        }

        //************************************************************
        // 対話モードで実行した場合の処理
        //************************************************************
        static void RunManual()
        {
            // Yes creates the manifest, No deletes it, and Cancel or closing the dialog returns
            // without showing any message.
            DialogResult ret = MessageBox.Show("以下から選択してください\nはい   ：Revitに専用メニューを追加します\nいいえ：Revitから専用メニューを削除します"
                , "メニュー登録"
                , MessageBoxButtons.YesNoCancel
                , MessageBoxIcon.Question)
            ;
            if (ret == System.Windows.Forms.DialogResult.Yes)
            {
                // Passing an empty path makes CreateAddInManifest look for the DLL beside the
                // installer executable.
                CreateAddInManifest("");
            }
            else if (ret == System.Windows.Forms.DialogResult.No)
            {
                if (!DeleteAddInManifest())
                {
                    MessageBox.Show("メニュー削除に失敗しました");
                    return;
                }
            }
            else
            {
                return;
            }
            // Reached only after a create, or after a delete that did not throw.
            MessageBox.Show("メニュー登録が終了しました");
            return;
        }

        //************************************************************
        // Manifestを作成し、Revitのアドイン用フォルダに保存する
        //************************************************************
        static void CreateAddInManifest(string DllPath)
        {

            RevitAddInManifest AddInManifest = new RevitAddInManifest();

            FileInfo myDllFile = null;
            // A relative DllPath is resolved against the current directory when FullName is read
            // below.
            if (string.IsNullOrEmpty(DllPath))  //引数に指定されなかった場合は同じフォルダから読み込む
                myDllFile = new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Resources.DLLNAME));
            else
                myDllFile = new FileInfo(DllPath);

            // A new GUID is generated on every run, so each reinstall writes different add-in IDs.
            RevitAddInApplication addinApp = new RevitAddInApplication(
                Resources.APPNAME,
                myDllFile.FullName,
                Guid.NewGuid(),
                Resources.CLASSNAME,
                Resources.VENDERID
            );


            //Manifestに、リストをセットします
            AddInManifest.AddInApplications.Add(addinApp);
            AddInManifest.AddInCommands.Add(new RevitAddInCommand(myDllFile.FullName, Guid.NewGuid(), Resources.CLASSNAME_TEST1, Resources.VENDERID) { Text = Resources.TEXT_TEST1, Description = Resources.TEST1_DESCRIPTION });
            AddInManifest.AddInCommands.Add(new RevitAddInCommand(myDllFile.FullName, Guid.NewGuid(), Resources.CLASSNAME_TEST2, Resources.VENDERID) { Text = Resources.TEXT_TEST2, Description = Resources.TEST2_DESCRIPTION });


            //対象バージョンのRevitに対して
            //　1.登録フォルダが存在していたら、Manifestを保存し終了
            //　2.登録フォルダがなかったら、フォルダを作成して、Manifestを保存して終了
            foreach (RevitProduct product in RevitProductUtility.GetAllInstalledRevitProducts())
            {
                // Only Revit 2013 matches, and the loop stops after the first match. If no such
                // product is installed, nothing is saved and no error is raised.
                if (product.Version.CompareTo(RevitVersion.Revit2013) == 0)
                {
                    if (!Directory.Exists(product.AllUsersAddInFolder))
                    {
                        Directory.CreateDirectory(product.AllUsersAddInFolder);
                    }


                    // myDllFile is reused here to hold the manifest's target path, not the DLL.
                    myDllFile = new FileInfo(System.IO.Path.Combine(product.AllUsersAddInFolder, Resources.MANIFESTNAME));
                    AddInManifest.SaveAs(myDllFile.FullName);
                    break;

                }


            }


        } //end CreateAddInManifest

        //************************************************************
        //  既存Manifestを削除
        //************************************************************
        static bool DeleteAddInManifest()
        {
            String del_manifest_path;
            foreach (RevitProduct product in RevitProductUtility.GetAllInstalledRevitProducts())
            {
                if (product.Version.CompareTo(RevitVersion.Revit2013) == 0)
                {
                    del_manifest_path = System.IO.Path.Combine(product.AllUsersAddInFolder, Resources.MANIFESTNAME);
                    // A missing manifest ends the search and is still reported as success.
                    if (!File.Exists(del_manifest_path))  //ファイルが存在しなかったら終了
                    {
                        break;
                    }
                    
                    try
                    {
                        File.Delete(del_manifest_path);
                    }
                    catch
                    {
                        // The manifest remains; the caller reports the failure.
                        return false;
                    }

                    break;

                }


            }

            // Also reached when no Revit 2013 is installed, so that case returns true as well.
            return true;
        }


    }
}
