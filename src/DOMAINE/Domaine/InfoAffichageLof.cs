/*
 * Holds a Finess string and a DateTt timestamp, both set through the constructor into public
 * fields.
 */
using System;

namespace Quatevia.Lotas.Domaine
{
    public class InfoAffichageLof
    {
        public string Finess;
        public DateTime DateTt;
        public InfoAffichageLof(string f, DateTime dt)
        {
            Finess = f;
            DateTt = dt;
        }
    }
}
