/*
 * Links schedule properties to Revit room parameters. One helper finds the single room parameter
 * whose definition name equals a property's parameter name. The other decides whether a parameter
 * must not be written: either Revit marks it read-only, or it is the room's name or number
 * parameter in the identity data group.
 */
using System;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

using SelraDor.FinschedData;

namespace SelraDor.Converter
{
    static class Param
    {
        public static Autodesk.Revit.DB.Parameter CovertToRevitParameter(Room rvtData, FsProperty fsProperty)
        {
            if (fsProperty == null)
            {
                return null;
            }

            // ParamType がNGのときは、NG
            if (fsProperty.ParamType == FsProperty.ParamTypes.any)
            {
                return null;
            }

            if (rvtData == null)
            {
                return null;
            }

            Parameter param = null;

            int foundCount = 0;

            foreach (Parameter paramOfRvtdata in rvtData.Parameters)
            {
                if (paramOfRvtdata != null)
                {
                    // Every parameter with that name is counted, not just the first, so the check
                    // below can tell a unique match from an ambiguous one.
                    if (paramOfRvtdata.Definition.Name.CompareTo(fsProperty.ParamName) == 0)
                    {
                        param = paramOfRvtdata;
                        foundCount++;
                    }
                }
            }

            // ちょうど1つ見つからないときは NG
            if (foundCount != 1)
            {
                return null;
            }
            return param;
        }

        // 書き込み可能かのチェック
        public static bool IsReadOnly(Parameter param)
        {
            // A null parameter yields false, so this check alone does not catch a missing
            // parameter.
            if (param == null)
            {
                return false;
            }

            if (param.IsReadOnly)
            {
                return true;
            }

            // パラメータ名 "名前" は 変更不可
            if (param.Definition.Name.CompareTo(Properties.Resources.ROOM_PARAMNAME_NAME) == 0 &&
                param.Definition.ParameterGroup.CompareTo(BuiltInParameterGroup.PG_IDENTITY_DATA) == 0)
            {
                return true;
            }

            // パラメータ名 "番号" は 変更不可
            if (param.Definition.Name.CompareTo(Properties.Resources.ROOM_PARAMNAME_NUMBER) == 0 &&
                param.Definition.ParameterGroup.CompareTo(BuiltInParameterGroup.PG_IDENTITY_DATA) == 0)
            {
                return true;
            }

            return false;
        }
    }
}
