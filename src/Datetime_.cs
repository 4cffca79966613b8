/*
 * Builds and parses date strings in the numeric yyyy-MM-dd form and in French display forms such
 * as "day Month Year". Most helpers read DateTime.Now, and some read a DatePicker's Date. Several
 * do a previous-month or previous-day step and handle the January or first-of-month rollover. The
 * numeric forms zero-pad month and day, except DateTimejrs and DateTimeMois. The name-to-number
 * helpers find a month by exact match against a French month-name array, so spelling and accents
 * must match exactly.
 */
using System;
using System.Threading.Tasks;
namespace PririNia
{
    public static class Datetime_
    {
        /// <summary>
        /// Takes a zero-based index, so 0 gives "Janvier" and 11 gives "Décembre". An index of 12
        /// or more is out of range. The other helpers here subtract 1 from a 1-based month instead.
        /// </summary>
        public static string DateMois_STR(int MOIS_indice)
        {
            String[] Month = new string[] { "Janvier", "Février", "Mars", "Avril", "Mai", "Juin", "Juillet", "Août", "Septembre", "Octobre", "Novembre", "Décembre" };
            return Month[MOIS_indice];
        }

        /// <summary>
        /// Returns the year, month and day as integers from a date-only string. A time suffix after
        /// the day would stay in the third part and make int.Parse throw a FormatException.
        /// </summary>
        public static int[] DatetimeTab(String dateHITO)
        {
            int[] Dates = new int[3];
            String[] dateSitil = dateHITO.Split(new[] { '-' });

            Dates[0] = int.Parse(dateSitil[0]);
            Dates[1] = int.Parse(dateSitil[1]);
            Dates[2] = int.Parse(dateSitil[2]);
            return Dates;

        }
        public static DateTime ToDateTime(string s)
        {
            try
            {
                DateTime dt;
                // Accepts a date with or without a time. The null provider means the current
                // culture's settings are used. Any string in neither format returns the current
                // time instead of failing.
                if (DateTime.TryParseExact(s, new[] { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd" }, null, System.Globalization.DateTimeStyles.None, out dt))
                    return dt;
                else
                    return DateTime.Now;
                
            }
            catch (Exception ee)
            {

                return DateTime.Now;
            }
        }
        public static String DateTimeABREVIATION(String dateHISTO)
        {

            // The input must be at least 10 characters long. Cutting it at 10 drops any time part
            // before splitting.
            dateHISTO = dateHISTO.Substring(0, 10);

            String[] Dates = dateHISTO.Split(new[] { '-' });
            int Month = int.Parse(Dates[1]);
            String day = Dates[2];

            String[] abvMonths = new string[] { "Janv", "Fév", "Mars", "Avril", "Mai", "Juin", "Juil", "Août", "Sept", "Oct", "Nov", "Déc" };

            // The month is 1-based, so a month of 02 with day 09 gives "09 Fév". The day keeps
            // whatever padding the input had.
            return (day + " " + abvMonths[Month - 1]);
        }
        public static string DateTimejrs()
        {
            // Not zero-padded: month 5 and day 3 come out as "-5-3". DateTimejrsencours returns
            // the padded form.
            return (DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day);
        }
        /// <summary>
        /// Today as yyyy-MM-dd, with month and day padded to two digits.
        /// </summary>
        public static string DateTimejrsencours()
        {
            String Month;
            if (DateTime.Now.Month < 10)
            {
                Month = ("0" + DateTime.Now.Month);
            }
            else
            {
                Month = DateTime.Now.Month.ToString();
            }
            String Day;
            if (DateTime.Now.Day < 10)
            {
                Day = ("0" + DateTime.Now.Day);
            }
            else
            {
                Day = DateTime.Now.Day.ToString();
            }

            return (DateTime.Now.Year + "-" + Month + "-" + Day);

        }


        public static string DatedebutSEMENcours()
        {
            // DayOfWeek counts Sunday as 0, so subtracting it steps back to this week's Sunday. On
            // a Wednesday (3) this is AddDays(-3), and on a Sunday it is AddDays(0).
            int dayofWeek = -(int)DateTime.Now.DayOfWeek;
            string day = (DateTime.Now.AddDays(dayofWeek)).Day.ToString();
            string mounth = (DateTime.Now.AddDays(dayofWeek)).Month.ToString();
            string year = (DateTime.Now.AddDays(dayofWeek)).Year.ToString();
            String Month;
            if (int.Parse(mounth) < 10)
            {
                Month = ("0" + mounth);
            }
            else
            {
                Month = mounth;
            }
            String Day;
            if (int.Parse(day) < 10)
            {
                Day = ("0" + day);
            }
            else
            {
                Day = day;
            }
            return (year + "-" + Month + "-" + Day);
        }
        /// <summary>
        /// lundi - dimanche de semaine encours
        /// </summary>
        /// <returns>The dateS.</returns>
        public static string[] listdateSEM()
        {
            // Starts from the Sunday found as in DatedebutSEMENcours and adds one day per step. It
            // fills seven padded dates, Sunday through Saturday. AddDays handles month and year
            // crossings.
            string[] listedT = new string[7];

            int dayofWeek = -(int)DateTime.Now.DayOfWeek;
            for (int i = 0; i < 7; i++)
            {
                string day = (DateTime.Now.AddDays(dayofWeek)).Day.ToString();
                string mounth = (DateTime.Now.AddDays(dayofWeek)).Month.ToString();
                string year = (DateTime.Now.AddDays(dayofWeek)).Year.ToString();
                string Month;
                if (int.Parse(mounth) < 10)
                {
                    Month = ("0" + mounth);
                }
                else
                {
                    Month = mounth;
                }
                String Day;
                if (int.Parse(day) < 10)
                {
                    Day = ("0" + day);
                }
                else
                {
                    Day = day;
                }
                listedT[i] = (year + "-" + Month + "-" + Day);
                dayofWeek++;
            }
            return listedT;
        }

        public static string DateFINSEMENcours()
        {

            // 6 minus the DayOfWeek reaches Saturday. A Wednesday adds 3, and a Saturday adds 0.
            int dayofWeek = 6 - (int)DateTime.Now.DayOfWeek;

            string day = (DateTime.Now.AddDays(dayofWeek)).Day.ToString();
            string mounth = (DateTime.Now.AddDays(dayofWeek)).Month.ToString();
            string year = (DateTime.Now.AddDays(dayofWeek)).Year.ToString();
            String Month;
            if (int.Parse(mounth) < 10)
            {
                Month = ("0" + mounth);
            }
            else
            {
                Month = mounth;
            }
            String Day;
            if (int.Parse(day) < 10)
            {
                Day = ("0" + day);
            }
            else
            {
                Day = day;
            }
            return (year + "-" + Month + "-" + Day);
        }

        /// <summary>
        /// Gives the same padded yyyy-MM-dd result as DateTimejrsencours.
        /// </summary>
        public static string DateTimejrsEncours()
        {
            string Month = "";
            string Day = "";
            if (DateTime.Now.Month < 10)
            {
                 Month = ("0" + DateTime.Now.Month);

            }
            else
            {
                Month = DateTime.Now.Month.ToString();
            }
            if (DateTime.Now.Day < 10)
            {
                Day = ("0" + DateTime.Now.Day);

            }
            else
            {
                Day = DateTime.Now.Day.ToString();

            }

            return (DateTime.Now.Year + "-" + Month + "-" + Day);

        }
        /// <summary>
        /// Formats the picker's selected date as padded yyyy-MM-dd.
        /// </summary>
        public static string DatejrsDATEpiker(Xamarin.Forms.DatePicker DAtepiker)
        {
            string Day = "";
            string Month = "";
            if (DAtepiker.Date.Month < 10)
            {
                Month = "0" + DAtepiker.Date.Month.ToString();
            }
            else
            {

                Month = DAtepiker.Date.Month.ToString();
            }
            if (DAtepiker.Date.Day < 10)
            {
                Day = "0" + DAtepiker.Date.Day.ToString();
            }
            else
            {

                Day = DAtepiker.Date.Day.ToString();
            }

            return DAtepiker.Date.Year + "-" + Month + "-" + Day;
        }
        public static string DatejrsDATEpikerPrec(Xamarin.Forms.DatePicker DAtepiker)
        {
            string Year, Month, Day;
            // Subtracting one day lets DateTime handle rollover, so the 1st of a month becomes the
            // last day of the previous month, and the first day of a year becomes the last day of
            // the previous year.
            Year = DAtepiker.Date.AddDays(-1).Year.ToString();
            Month = DAtepiker.Date.AddDays(-1).Month.ToString();
            Day = DAtepiker.Date.AddDays(-1).Day.ToString();
            if (int.Parse(Month) < 10)
            {
                Month = "0" + Month;
            }
            if (int.Parse(Day) < 10)
            {
                Day = "0" + Day;
            }
            return (Year + "-" + Month + "-" + Day);

        }
        /// <summary>
        /// Expects yyyy-MM-dd with no time part; otherwise the time stays attached to the day text.
        /// A month of 03 gives "Mars". The day text is kept as given, so "07" stays "07".
        /// </summary>
        public static string DateTimeSTR(String dateHISTO)
        {

            String[] Dates = dateHISTO.Split(new[] { '-' });
            String Annee = Dates[0];
            int Month = int.Parse(Dates[1]);
            String day = Dates[2];

            String[] Month_STR = new string[] { "Janvier", "Février", "Mars", "Avril", "Mai", "Juin", "Juillet", "Août", "Septembre", "Octobre", "Novembre", "Décembre" };

            return (day + " " + Month_STR[Month - 1] + " " + Annee);

        }
        public static string DateTimeMois()
        {
            // Month is not padded, so month 5 gives "-5".
            return (DateTime.Now.Year + "-" + DateTime.Now.Month);
        }
        public static string DateJRSencours()
        {
            String Annee = DateTime.Now.Year.ToString();
            int Month = DateTime.Now.Month;
            String day = DateTime.Now.Day.ToString();

            String[] Month_STR = new string[] { "Janvier", "Février", "Mars", "Avril", "Mai", "Juin", "Juillet", "Août", "Septembre", "Octobre", "Novembre", "Décembre" };
            // Indexed by DayOfWeek, which counts Sunday as 0, so the array has to start with
            // Sunday's name.
            String[] dayOfWeek = new string[] { "Dimanche", "Lundi", "Mardi", "Mercredi", "Jeudi", "Vendredi", "Samedie" };
            int d = (int)DateTime.Now.DayOfWeek;

            return (dayOfWeek[d] + " " + day + " " + Month_STR[Month - 1] + " " + Annee);

        }
        public static String DatencoursABREV()
        {
            String Annee = DateTime.Now.Year.ToString();
            int Month = DateTime.Now.Month;
            String day = DateTime.Now.Day.ToString();

            // This abbreviation list gives "Avr" for April, while DateTimeABREVIATION's list gives
            // "Avril".
            String[] abvMonths = new string[] { "Janv", "Fév", "Mars", "Avr", "Mai", "Juin", "Juil", "Août", "Sept", "Oct", "Nov", "Déc" };

            return (day + " " + abvMonths[Month - 1] + " " + Annee);
        }
        /// <summary>
        /// Shows the day before the picker's date in long French form. AddDays(-1) handles rollover
        /// as in DatejrsDATEpikerPrec.
        /// </summary>
        public static string DateJRSChangePrec(Xamarin.Forms.DatePicker DAtepiker)
        {
            string Annee = DAtepiker.Date.AddDays(-1).Year.ToString();
            int Month = DAtepiker.Date.AddDays(-1).Month;
            String day = DAtepiker.Date.AddDays(-1).Day.ToString();


            String[] Month_STR = new string[] { "Janvier", "Février", "Mars", "Avril", "Mai", "Juin", "Juillet", "Août", "Septembre", "Octobre", "Novembre", "Décembre" };


            return (day + " " + Month_STR[Month - 1] + " " + Annee);
        }
        public static async Task<string> dateAnneMoisPINFOS(string MoisSTR, string _Annee)
        {
            String[] Month_STR = new string[] { "Janvier", "Février", "Mars", "Avril", "Mai", "Juin", "Juillet", "Août", "Septembre", "Octobre", "Novembre", "Décembre" };
            int i = 0;
            // Leaves i as the 1-based position of the matching name, so "Mars" gives 3 and then
            // "03". A name that matches nothing leaves i at 12 and gives "12".
            foreach (String element in Month_STR)
            {
                i++;
                if (MoisSTR == element)
                {

                    break;
                }
            }
            string Month = "";
            if (i < 10)
            {
                Month = "0" + i.ToString();
            }
            else
            {
                Month = i.ToString();
            }
            return _Annee + "-" + Month;
        }
        /// <summary>
        /// Same lookup as above, combined with the current year.
        /// </summary>
        public static string dateAnneMois(string MoisSTR)
        {
            String[] Month_STR = new string[] { "Janvier", "Février", "Mars", "Avril", "Mai", "Juin", "Juillet", "Août", "Septembre", "Octobre", "Novembre", "Décembre" };
            int i = 0;
            foreach (String element in Month_STR)
            {
                i++;
                if (MoisSTR == element)
                {

                    break;
                }
            }
            string Month = "";
            if (i < 10)
            {
                Month = "0" + i.ToString();
            }
            else
            {
                Month = i.ToString();
            }
            int Annee = DateTime.Now.Year;
            return Annee + "-" + Month;
        }
        /// <summary>
        /// Same lookup, using the year passed in as text without checking it.
        /// </summary>
        public static string dateAnneMois(string MoisSTR, string _Annee)
        {
            String[] Month_STR = new string[] { "Janvier", "Février", "Mars", "Avril", "Mai", "Juin", "Juillet", "Août", "Septembre", "Octobre", "Novembre", "Décembre" };
            int i = 0;
            foreach (String element in Month_STR)
            {
                i++;
                if (MoisSTR == element)
                {

                    break;
                }
            }
            string Month = "";
            if (i < 10)
            {
                Month = "0" + i.ToString();
            }
            else
            {
                Month = i.ToString();
            }
            return _Annee + "-" + Month;
        }
        public static string dateAnneMoisPREc(string MoisSTR)
        {
            String[] Month_STR = new string[] { "Janvier", "Février", "Mars", "Avril", "Mai", "Juin", "Juillet", "Août", "Septembre", "Octobre", "Novembre", "Décembre" };
            int i = 0;
            // Finds the previous month. "Janvier" jumps to 12, and any other match steps back one,
            // so "Mars" gives "02".
            foreach (String element in Month_STR)
            {
                i++;
                if (MoisSTR == element)
                {
                    if (i == 1)
                    {
                        i = 12;
                        break;
                    }
                    else
                    {
                        i--;
                        break;
                    }
                }
            }
            string Month = "";
            if (i < 10)
            {
                Month = "0" + i.ToString();
            }
            else
            {
                Month = i.ToString();
            }

            String Annee = "";
            // Reaching 12 means January was given, so the previous year is used. A name that
            // matches nothing also leaves i at 12 and takes this branch.
            if (i == 12)
            {
                Annee = DateTime.Now.AddYears(-1).Year.ToString();
            }
            else
            {
                Annee = DateTime.Now.Year.ToString();
            }

            return Annee + "-" + Month;
        }
        public static string dateAnneMoisPREc(string MoisSTR, string Annee)
        {
            String[] Month_STR = new string[] { "Janvier", "Février", "Mars", "Avril", "Mai", "Juin", "Juillet", "Août", "Septembre", "Octobre", "Novembre", "Décembre" };
            int i = 0;
            // Matching "Janvier" decrements i from 1 to 0, so Month is briefly "00". The check
            // after the loop then replaces it.
            foreach (String element in Month_STR)
            {
                i++;
                if (MoisSTR == element)
                {
                    if (i == 0)
                    {
                        i = 12;
                        break;
                    }
                    else
                    {
                        i--;
                        break;
                    }
                }
            }
            string Month = "";
            if (i < 10)
            {
                Month = "0" + i.ToString();
            }
            else
            {
                Month = i.ToString();
            }
            // The January case is turned into December of the year before. For example, Annee
            // "2020" becomes "2019-12". Only this path parses Annee, so a non-numeric year throws
            // only here.
            if (i == 0)
            {
                Annee = (int.Parse(Annee) - 1).ToString();
                Month = "12";
            }
            return Annee + "-" + Month;
        }
        public static string dateAnneMoisPREcSTR(string Mois)
        {
            String[] Month_STR = new string[] { "Janvier", "Février", "Mars", "Avril", "Mai", "Juin", "Juillet", "Août", "Septembre", "Octobre", "Novembre", "Décembre" };
            int index = 0;
            string Moiss, Annee;
            // index is the zero-based position of the name. A name that matches nothing leaves
            // index at 12, which the else branch turns into 11, "Décembre", in the current year.
            foreach (String element in Month_STR)
            {
                if (Mois == element)
                {
                    break;
                }
                index++;
            }
            // For "Janvier", the result is "Décembre" of last year. Otherwise the result is the
            // name one position earlier, so "Mars" gives "Février" with the current year.
            if (index == 0)
            {
                Moiss = Month_STR[11];
                Annee = DateTime.Now.AddYears(-1).Year.ToString();
            }
            else
            {
                index--;
                Moiss = Month_STR[index];
                Annee = DateTime.Now.Year.ToString();
            }
            return Moiss + " " + Annee;
        }
        /// <summary>
        /// Same previous-month step as the overload above, but the year is taken from ANNE. ANNE is
        /// parsed only in the January case.
        /// </summary>
        public static string dateAnneMoisPREcSTR(string Mois, string ANNE)
        {
            String[] Month_STR = new string[] { "Janvier", "Février", "Mars", "Avril", "Mai", "Juin", "Juillet", "Août", "Septembre", "Octobre", "Novembre", "Décembre" };
            int index = 0;
            string Moiss, Annee;
            foreach (String element in Month_STR)
            {
                if (Mois == element)
                {
                    break;
                }
                index++;
            }
            if (index == 0)
            {
                Moiss = Month_STR[11];
                Annee = (int.Parse(ANNE) - 1).ToString();
            }
            else
            {
                index--;
                Moiss = Month_STR[index];
                Annee = ANNE;
            }
            return Moiss + " " + Annee;
        }
    }
}
