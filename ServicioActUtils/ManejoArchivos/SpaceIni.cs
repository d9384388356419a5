/*
 * Edits an ini file by reading every line, finding the section header and the key line, changing
 * the list, and writing it all back. Throughout, a section runs from its header up to the next
 * line that starts with '[', or to the end of the file. Only the first matching section and the
 * first matching key are touched.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ServicioActUtils.ManejoArchivos
{
    /// <summary>
    /// Writes and removes keys of an ini file ([section] and key=value lines), in managed code.
    /// Section and key names are compared ignoring case.
    /// </summary>
    public class SpaceIni
    {
        public void IniWrite(string archivo, string seccion, string clave, string valor)
        {
            // A missing file starts out empty, and WriteAllLines creates it.
            List<string> lineas = File.Exists(archivo) ? new List<string>(File.ReadAllLines(archivo)) : new List<string>();
            int inicio = BuscarSeccion(lineas, seccion);
            if (inicio < 0)
            {
                // A missing section is appended at the end of the file.
                lineas.Add("[" + seccion + "]");
                inicio = lineas.Count - 1;
            }

            int fin = FinSeccion(lineas, inicio);
            int linea = BuscarClave(lineas, inicio, fin, clave);
            if (linea >= 0)
            {
                lineas[linea] = clave + "=" + valor;
            }
            else
            {
                // the new key goes after the last non-blank line of the section
                while (fin > inicio + 1 && lineas[fin - 1].Trim().Length == 0)
                {
                    fin--;
                }
                // Example: for lines [A], x=1, a blank line and [B], fin is 3 and backs up to 2,
                // past the blank line, so y=2 lands after x=1 and the blank line stays before [B].
                lineas.Insert(fin, clave + "=" + valor);
            }

            File.WriteAllLines(archivo, lineas.ToArray());
        }

        /// <summary>
        /// Does nothing when the file, the section or the key is missing; the file is rewritten
        /// only when a line is removed.
        /// </summary>
        public void IniDeleteKey(string archivo, string seccion, string clave)
        {
            if (!File.Exists(archivo))
            {
                return;
            }

            List<string> lineas = new List<string>(File.ReadAllLines(archivo));
            int inicio = BuscarSeccion(lineas, seccion);
            if (inicio < 0)
            {
                return;
            }

            int linea = BuscarClave(lineas, inicio, FinSeccion(lineas, inicio), clave);
            if (linea >= 0)
            {
                lineas.RemoveAt(linea);
                File.WriteAllLines(archivo, lineas.ToArray());
            }
        }

        private static int BuscarSeccion(List<string> lineas, string seccion)
        {
            return lineas.FindIndex(l => l.Trim().Equals("[" + seccion + "]", StringComparison.OrdinalIgnoreCase));
        }

        private static int FinSeccion(List<string> lineas, int inicio)
        {
            int fin = inicio + 1;
            while (fin < lineas.Count && !lineas[fin].TrimStart().StartsWith("["))
            {
                fin++;
            }
            return fin;
        }

        /// <summary>
        /// Searching starts after the header. A line without '=' is compared as a whole, so a bare
        /// name also counts as the key.
        /// </summary>
        private static int BuscarClave(List<string> lineas, int inicio, int fin, string clave)
        {
            for (int i = inicio + 1; i < fin; i++)
            {
                int igual = lineas[i].IndexOf('=');
                string nombre = igual >= 0 ? lineas[i].Substring(0, igual) : lineas[i];
                if (nombre.Trim().Equals(clave, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
