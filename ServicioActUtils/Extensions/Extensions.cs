/*
 * Small string and boolean helpers: a list matcher that accepts a name when it equals an entry or
 * ends with one, a strict text-to-boolean parser, and a boolean-to-text wrapper whose
 * "True"/"False" output the parser reads back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace ServicioActUtils.Extensions
{
    public static class Extensions
    {

        public static bool CheckFileOrExtensionInList(this List<string> filesOrExtensions, string fileOrExtension)
        {
            bool retVal = false;

            // An exact match is tried first. Otherwise each non-empty entry is treated as a
            // suffix, so {".xml"} matches "datos.xml". Empty entries are skipped because every
            // string ends with an empty one.
            if (filesOrExtensions.Contains(fileOrExtension))
            {
                retVal = true;
            }
            else
            {
                foreach (var item in filesOrExtensions)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        retVal = fileOrExtension.EndsWith(item);
                        if (retVal)
                        {
                            break;
                        }
                    }
                }
            }
            return retVal;
        }
    }

    public static class Strings
    {
        public static bool ToBoolean(string str)
        {
            bool ret = false;
            // Case is ignored, so "True" from bool.ToString() parses. Any other text throws, and a
            // null argument fails on ToLower.
            if (str.ToLower() == "true")
            {
                ret = true;
            }
            else if (str.ToLower() == "false")
            {
                ret = false;
            }
            else
            {
                throw new ArgumentOutOfRangeException("Valor no válido para la expresión esperada");
            }

            return ret;
        }
    }

    public static class Booleans
    {
        public static string ToString(bool valor)
        {
            return valor.ToString();
        }
    }

    }
