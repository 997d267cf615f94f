/*
 * Groups twenty string values in one object with no logic of its own; every property is an
 * auto-property with a public getter and setter, so each starts as null until something assigns
 * it.
 */
namespace DALDEZA
{
    public class PromptForAction
    {
        /// <summary>
        /// Nothing in the class ties the properties together, so setting one never changes another.
        /// </summary>
        public string putAwayPlease { get; set; }
        public string getObdInfo { get; set; }
        public string checkDevIsOpen { get; set; }
        public string checkHandyInfo { get; set; }
        public string oldVersion { get; set; }
        public string getNullHandy { get; set; }
        public string checkingIngo { get; set; }
        public string restrictedUse { get; set; }
        public string registered { get; set; }
        public string netError { get; set; }
        public string gettingObdCode { get; set; }
        public string errorGetObdCode { get; set; }
        public string chooseAction { get; set; }
        public string cancelPay { get; set; }
        public string registerSuccsses { get; set; }
        public string obdRegistered { get; set; }
        public string registerCodeError { get; set; }
        public string devRegister { get; set; }
        public string haveError { get; set; }
        public string homePage { get; set; }
    }
}
