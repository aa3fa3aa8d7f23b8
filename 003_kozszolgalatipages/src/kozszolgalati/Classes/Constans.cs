using AjaxControlToolkit;
using kozszolgalati.pages.Common;
using System;

namespace kozszolgalati.Classes
{
    /* Constansok, enumok, metodusok */
    /* Ajaxcontroltoolkit FilteredTextBoxExtender filterjeire vonatkozoan
     * 
     * VALID_ENG: minden kizárólag kis- és nagybetűk
     * VALID_HUN: az angol és a magyar ékezetes nagy- és kisbetűk
     * VALID_NAME: az előző kettő, kötőjel és szóköz
     * VALID_NUM: csak számjegyek
     * VALID_NUM_PARTS: csak számok és kötőjel
     * VALID_NUMBER_PLUS: csak számok és kötőjel és egy space
     * VALID_IDENT: csak nevekre, 'A-Z á é stb ' 'kötőjellel' '0-9'
     * VALID_FORMULA: képletmezők - 0-9/+-*()%= HUNchar
     * VALID_EMAIL: @_.
    */
    static public class Constans
    {
        /// <summary>
        /// These strings are the complete sets of characters a FilteredTextBoxExtender lets
        /// through. Each set is built from the smaller ones above it.
        /// </summary>
        private static readonly String VALID_ENG = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private static readonly String VALID_HUN = VALID_ENG + "éáűőúöüóíÉÁŰŐÚÖÜÓÍ";
        private static readonly String VALID_NAME = VALID_HUN + "- ";
        private static readonly String VALID_NUM = "0123456789";
        private static readonly String VALID_NUM_PARTS = VALID_NUM + "-";
        private static readonly String VALID_NUMBER_PLUS = VALID_NUM_PARTS + " ";
        private static readonly String VALID_FRACTION = VALID_NUM + ",";
        /// <summary>
        /// "- " already comes in with VALID_NAME. Repeating it does not change which characters are
        /// allowed.
        /// </summary>
        private static readonly String VALID_IDENT = VALID_NAME + "- " + VALID_NUM;
        /// <summary>
        /// This set holds '-' twice, once directly and once through VALID_NUM_PARTS, and has no
        /// accented letters.
        /// </summary>
        private static readonly String VALID_IDENT_ENG = VALID_ENG + "- " + VALID_NUM_PARTS;
        private static readonly String VALID_FORMULA = VALID_NUM + " +-/*()%=" + VALID_HUN;
        private static readonly String VALID_EMAIL = VALID_HUN + "@._" + VALID_NUM;


        /// <summary>
        /// A null set turns the extender off completely, so any input is allowed. An empty string
        /// is still applied as the list of allowed characters.
        /// </summary>
        private static void addFilteredExtender(FilteredTextBoxExtender filter, String filterstr)
        {
            if (filterstr != null)
            {
                filter.FilterMode = FilterModes.ValidChars;
                filter.ValidChars = filterstr;
            }
            else
            {
                filter.Enabled = false;
            }
        }

        public static void IDENT_ENG(FilteredTextBoxExtender filter)
        {
            addFilteredExtender(filter, VALID_IDENT_ENG);
        }

        public static void IDENT(FilteredTextBoxExtender filter)
        {
            addFilteredExtender(filter, VALID_IDENT);
        }
        public static void NUMBER_PLUS(FilteredTextBoxExtender filter)
        {
            addFilteredExtender(filter, VALID_NUMBER_PLUS);
        }

        /// <summary>
        /// Builds on the digits alone, not on VALID_NUMBER_PLUS, so '-' and space are allowed only
        /// if plus contains them.
        /// </summary>
        public static void NUMBER_PLUS(FilteredTextBoxExtender filter, String plus)
        {
            addFilteredExtender(filter, VALID_NUM + plus);
        }

        public static void NAME(FilteredTextBoxExtender filter)
        {
            addFilteredExtender(filter, VALID_NAME);
        }

        public static void NAME_PLUS(FilteredTextBoxExtender filter, String plus)
        {
            addFilteredExtender(filter, VALID_NAME + plus);
        }

        public static void NUMBER_PARTS(FilteredTextBoxExtender filter)
        {
            addFilteredExtender(filter, VALID_NUM_PARTS);
        }

        public static void NUMBER_PARTS(FilteredTextBoxExtender filter, String plus)
        {
            addFilteredExtender(filter, VALID_NUM_PARTS + plus);
        }

        public static void FRACTION(FilteredTextBoxExtender filter)
        {
            addFilteredExtender(filter, VALID_FRACTION);
        }
        public static void FORMULA(FilteredTextBoxExtender filter)
        {
            addFilteredExtender(filter, VALID_FORMULA);
        }

        public static void FORMULA(FilteredTextBoxExtender filter, String plus)
        {
            addFilteredExtender(filter, VALID_FORMULA + plus);
        }

        public static void EMAIL(FilteredTextBoxExtender filter)
        {
            addFilteredExtender(filter, VALID_EMAIL);
        }

        /// <summary>
        /// The caller gives the whole set of allowed characters. Passing null turns filtering off.
        /// </summary>
        public static void ANY(FilteredTextBoxExtender filter, String anything)
        {
            addFilteredExtender(filter, anything);
        }

        /// <summary>
        /// The modules by their ids (KSZH_Future's sign-in list, Moduls): KSZH social policy, KSZK child
        /// protection (the modules whose requests and grants are mailed with a return receipt), KSZR the
        /// rental flats.
        /// </summary>
        public enum Modulok { KSZK = 13, KSZH = 14, KSZR = 21 }


    }
}
