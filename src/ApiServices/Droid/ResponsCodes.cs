/*
 * Turns a response code string, such as one returned by a card-payment service, into a readable
 * message. ResponceMessage compares its argument with a fixed set of code literals and copies the
 * text from the matching public string field declared below it. A code with no branch gives an
 * empty string. The fields are public and writable, so which instance a branch reads from affects
 * the result.
 */
using System;
namespace ApiServices.Droid
{
    /// <summary>
    /// Holds one public message field per supported code. The field names do no lookup themselves:
    /// each code literal is tied to its field by an explicit branch in ResponceMessage.
    /// </summary>
    public class ResponsCodes
    {
        /// <summary>
        /// Returns the message for an exact code match, or an empty string when nothing matches.
        /// The checks are separate if statements, not an else-if chain, so every comparison runs
        /// even after a match. A null argument throws NullReferenceException at the first Equals,
        /// because Equals is called on the argument itself.
        /// </summary>
        public string ResponceMessage(string ResponceOut){

			// This starting value is returned for any code with no branch, for example 17, 25 or
			// 99.
			string ResponceStrg = "";

			// string.Equals compares ordinally, is case-sensitive and does no trimming. So 00
			// matches, but x00, 0 or 00 with a trailing space fall through to the empty result.
			// ToString on a literal returns the same text, so each test is a plain comparison with
			// that literal.
			if (ResponceOut.Equals("00".ToString()))
			{
				// From here through the 10 code, each branch reads its field from a newly
				// constructed ResponsCodes. Those codes therefore always return the initializer
				// text, even if a caller has reassigned that public field on this instance.
				ResponceStrg = new ResponsCodes().Remove00;
			}
			// Codes starting with X map to the X fields. X03 and X05 return the same sentence.
			if (ResponceOut.Equals("X00".ToString()))
			{
				ResponceStrg = new ResponsCodes().X00;
			}
			if (ResponceOut.Equals("X03".ToString()))
			{
				ResponceStrg = new ResponsCodes().X03;
			}
			if (ResponceOut.Equals("X04".ToString()))
			{
				ResponceStrg = new ResponsCodes().X04;
			}
			if (ResponceOut.Equals("X05".ToString()))
			{
				ResponceStrg = new ResponsCodes().X05;
			}
			if (ResponceOut.Equals("98".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove98;
			}
			if (ResponceOut.Equals("96".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove96;
			}
			if (ResponceOut.Equals("95".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove95;
			}
			if (ResponceOut.Equals("94".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove94;
			}
			if (ResponceOut.Equals("93".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove93;
			} 
			if (ResponceOut.Equals("92".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove92;
			}
			if (ResponceOut.Equals("91".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove91;
			}
			if (ResponceOut.Equals("90".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove90;
			}
			if (ResponceOut.Equals("78".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove78;
			}
			if (ResponceOut.Equals("77".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove77;
			}
			// Matching is exact, so 75X reaches only Remove75X and 75 reaches only Remove75.
			// Neither branch catches the other's code.
			if (ResponceOut.Equals("75X".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove75X;
			}
			if (ResponceOut.Equals("75".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove75;
			}
			if (ResponceOut.Equals("68".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove68;
			}
			if (ResponceOut.Equals("67".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove67;
			}
			if (ResponceOut.Equals("66".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove66;
			}
			if (ResponceOut.Equals("65".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove65;
			}
			if (ResponceOut.Equals("64".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove64;
			}
			if (ResponceOut.Equals("63".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove63;
			}
			if (ResponceOut.Equals("62".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove62;
			}
			if (ResponceOut.Equals("61".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove61;
			}
			if (ResponceOut.Equals("60".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove60;
			}
			// 59 is tested again near the end of the method. Both tests assign Remove59, so the
			// result does not change.
			if (ResponceOut.Equals("59".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove59;
			}
			// 57 is also tested twice, and both branches assign Remove57.
			if (ResponceOut.Equals("57".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove57;
			}
			// Code 00 maps to an approval message, so a non-empty result does not by itself mean a
			// failure. Only unknown codes give the empty string.
			if (ResponceOut.Equals("01".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove01;
			}
			if (ResponceOut.Equals("02".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove02;
			}
			if (ResponceOut.Equals("03".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove03;
			}
			if (ResponceOut.Equals("04".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove04;
			}
			if (ResponceOut.Equals("05".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove05;
			}
			if (ResponceOut.Equals("06".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove06;
			}
			if (ResponceOut.Equals("07".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove07;
			}
			if (ResponceOut.Equals("08".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove08;
			}
			if (ResponceOut.Equals("09".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove09;
			}
			if (ResponceOut.Equals("10".ToString()))
			{
				ResponceStrg = new ResponsCodes().Remove10;
			}
			if (ResponceOut.Equals("11".ToString()))
			{
				// From the 11 code onward, fields are read from this instance, so a caller's
				// reassignment of these public fields does show up in the result.
				ResponceStrg = Remove11;
			}
			if (ResponceOut.Equals("12".ToString()))
			{
				ResponceStrg = Remove12;
			}
			if (ResponceOut.Equals("13".ToString()))
			{
				ResponceStrg = Remove13;
			}
			if (ResponceOut.Equals("14".ToString()))
			{
				ResponceStrg = Remove14;
			}
			if (ResponceOut.Equals("15".ToString()))
			{
				ResponceStrg = Remove15;
			}
			if (ResponceOut.Equals("16".ToString()))
			{
				ResponceStrg = Remove16;
			}
			// No branch exists for 17, so that code returns an empty string.
			if (ResponceOut.Equals("18".ToString()))
			{
				ResponceStrg = Remove18;
			}
			if (ResponceOut.Equals("19".ToString()))
			{
				ResponceStrg = Remove19;
			}
			if (ResponceOut.Equals("20".ToString()))
			{
				ResponceStrg = Remove20;
			}
			if (ResponceOut.Equals("21".ToString()))
			{
				ResponceStrg = Remove21;
			}
			if (ResponceOut.Equals("22".ToString()))
			{
				ResponceStrg = Remove22;
			}
			if (ResponceOut.Equals("23".ToString()))
			{
				ResponceStrg = Remove23;
			}
			if (ResponceOut.Equals("24".ToString()))
			{
				ResponceStrg = Remove24;
			}
			if (ResponceOut.Equals("26".ToString()))
			{
				ResponceStrg = Remove26;
			}
			if (ResponceOut.Equals("27".ToString()))
			{
				ResponceStrg = Remove27;
			}
			if (ResponceOut.Equals("28".ToString()))
			{
				ResponceStrg = Remove28;
			}
			if (ResponceOut.Equals("29".ToString()))
			{
				ResponceStrg = Remove29;
			}
			if (ResponceOut.Equals("30".ToString()))
			{
				ResponceStrg = Remove30;
			}
			if (ResponceOut.Equals("31".ToString()))
			{
				ResponceStrg = Remove31;
			}
			if (ResponceOut.Equals("32".ToString()))
			{
				ResponceStrg = Remove32;
			}
			if (ResponceOut.Equals("33".ToString()))
			{
				ResponceStrg = Remove33;
			}
			if (ResponceOut.Equals("34".ToString()))
			{
				ResponceStrg = Remove34;
			}
			if (ResponceOut.Equals("35".ToString()))
			{
				ResponceStrg = Remove35;
			}
			if (ResponceOut.Equals("36".ToString()))
			{
				ResponceStrg = Remove36;
			}
			if (ResponceOut.Equals("37".ToString()))
			{
				ResponceStrg = Remove37;
			}
			if (ResponceOut.Equals("38".ToString()))
			{
				ResponceStrg = Remove38;
			}
			// 38 and 38X are separate keys with different wording: Remove38 versus Remove38X.
			if (ResponceOut.Equals("38X".ToString()))
			{
				ResponceStrg = Remove38X;
			}
			if (ResponceOut.Equals("39".ToString()))
			{
				ResponceStrg = Remove39;
			}
			if (ResponceOut.Equals("40".ToString()))
			{
				ResponceStrg = Remove40;
			}
			if (ResponceOut.Equals("41".ToString()))
			{
				ResponceStrg = Remove41;
			}
			if (ResponceOut.Equals("42".ToString()))
			{
				ResponceStrg = Remove42;
			}
			if (ResponceOut.Equals("44".ToString()))
			{
				ResponceStrg = Remove44;
			}
			// Example: ResponceMessage("51") matches only here and returns Insufficient Funds.
			// "51X" skips this branch, matches the next one and returns No Check Account.
			if (ResponceOut.Equals("51".ToString()))
			{
				ResponceStrg = Remove51;
			}
			if (ResponceOut.Equals("51X".ToString()))
			{
				ResponceStrg = Remove51X;
			}
			if (ResponceOut.Equals("53".ToString()))
			{
				ResponceStrg = Remove53;
			}
			if (ResponceOut.Equals("54".ToString()))
			{
				ResponceStrg = Remove54;
			}
			if (ResponceOut.Equals("55".ToString()))
			{
				ResponceStrg = Remove55;
			}
			if (ResponceOut.Equals("55X".ToString()))
			{
				ResponceStrg = Remove55X;
			}
			if (ResponceOut.Equals("56".ToString()))
			{
				ResponceStrg = Remove56;
			}
            // 565 matches neither 56 nor 56X, and 56 does not match it, because Equals compares
            // whole strings.
            if (ResponceOut.Equals("565".ToString()))
            {
                ResponceStrg = Remove565;
            }
			if (ResponceOut.Equals("56X".ToString()))
			{
				ResponceStrg = Remove56X;
			}
			// These repeat the earlier 57 and 59 checks with the same target fields, so they
			// change no result.
			if (ResponceOut.Equals("57".ToString()))
			{
				ResponceStrg = Remove57;
			}
			if (ResponceOut.Equals("59".ToString()))
			{
				ResponceStrg = Remove59;
			}


            // Returns the last value assigned. With no match, this is the empty string set at the
            // start.
            return ResponceStrg;
        }

		/// <summary>
		/// These are instance fields with initializers, so every new ResponsCodes gets them afresh,
		/// including the instances the early branches create.
		/// </summary>
		public string X00 = "Account error, please contact your bank";
		public string X03 = "The amount requested is above the limit permitted by your bank, please contact your bank.";
		public string X04 = "The amount requested is too low";
		public string X05 = "The amount requested is above the limit permitted by your bank, please contact your bank.";
		public string Remove14 = "The card number inputted is invalid, please re-try with a valid card number";
		/// <summary>
		/// Remove38 and Remove75 hold identical text, so the returned message cannot tell codes 38
		/// and 75 apart.
		/// </summary>
		public string Remove38 = "Incorrect security details provided. Pin tries exceeded.";
		public string Remove55 = "Incorrect security details provided.";
		public string Remove56 = "Incorrect card details, please verify that the expiry date inputted is correct";
		/// <summary>
		/// Remove57 and Remove61 differ only by a trailing period.
		/// </summary>
		public string Remove57 = "Your bank has prevented your card from carrying out this transaction, please contact your bank";
        public string Remove61 = "Your bank has prevented your card from carrying out this transaction, please contact your bank.";
		public string Remove75 = "Incorrect security details provided. Pin tries exceeded.";
		public string Remove00 = "Approved by Financial Institution";
		public string Remove01 = "Refer to Financial Institution";
		public string Remove02 = "Refer to Financial Institution, Special Condition";
		public string Remove03 = "Invalid Merchant";
		public string Remove04 = "Pick-up card";
		public string Remove05 = "Do Not Honor";
		public string Remove06 = "An Error has occur Please try again.";
		public string Remove07 = "Pick-Up Card, Special Condition";
		public string Remove08 = "Honor with Identification";
		public string Remove09 = "Request in Progress";
		public string Remove10 = "Approved by Financial Institution, Partial";
		public string Remove11 = "Approved by Financial Institution, VIP";
		public string Remove12 = "Invalid Transaction";
		public string Remove13 = "Invalid Amount";
		public string Remove15 = "No Such Financial Institution";
		public string Remove16 = "Approved by Financial Institution, Update Track 3";
        /// <summary>
        /// Remove565 sits among the two-digit fields. Field order has no effect; only its branch
        /// links it to code 565.
        /// </summary>
        public string Remove565 = "Customer Cancellation";
		public string Remove18 = "Customer Dispute";
		public string Remove19 = "Re-enter Transaction";
		public string Remove20 = "Invalid Response from Financial Institution";
		public string Remove21 = "No Action Taken by Financial Institution";
		public string Remove22 = "Suspected Malfunction";
		public string Remove23 = "Unacceptable Transaction Fee";
		public string Remove24 = "File Update not Supported";
		public string Remove26 = "Duplicate Record";
		public string Remove27 = "File Update Field Edit Error";
		public string Remove28 = "File Update File Locked";
		public string Remove29 = "File Update Failed";
		public string Remove30 = "Format Error";
		public string Remove31 = "Bank Not Supported";
		public string Remove32 = "Completed Partially by Financial Institution";
		public string Remove33 = "Expired Card, Pick-Up";
		public string Remove34 = "Suspected Fraud, Pick-Up";
		public string Remove35 = "Contact Acquirer, Pick-Up";
		public string Remove36 = "Restricted Card, Pick-Up";
		public string Remove37 = "Call Acquirer Security, Pick-Up";
		public string Remove38X = "PIN Tries Exceeded, Pick-Up";
		public string Remove39 = "No Credit Account";
		public string Remove40 = "Function not supported";
		public string Remove41 = "Lost Card, Pick-Up";
		public string Remove42 = "No Universal Account";
		public string Remove44 = "No Investment Account";
		public string Remove51 = "Insufficient Funds";
		public string Remove51X = "No Check Account";
		public string Remove53 = "No Savings Account";
		public string Remove54 = "Expired Card";
		public string Remove55X = "Incorrect PIN";
		public string Remove56X = "No Card Record";
		public string Remove59 = "Suspected Fraud";
		public string Remove60 = "Contact Acquirer";
		public string Remove62 = "Restricted Card";
		public string Remove63 = "Security Violation";
		public string Remove64 = "Original Amount Incorrect";
		public string Remove65 = "Exceeds withdrawal frequency";
		public string Remove66 = "Call Acquirer Security";
		public string Remove67 = "Hard Capture";
		public string Remove68 = "Response Received Too Late";
		public string Remove75X = "PIN tries exceeded";
		public string Remove77 = "Intervene, Bank Approval Required";
		public string Remove78 = "Intervene, Bank Approval Required for Partial Amount";
		public string Remove90 = "Cut-off in Progress";
		public string Remove91 = "Issuer or Switch Inoperative";
		public string Remove92 = "Routing Error";
		public string Remove93 = "Violation of law";
		public string Remove94 = "Duplicate Transaction";
		public string Remove95 = "Reconcile Error";
		public string Remove96 = "System Malfunction";
		public string Remove98 = "Exceeds Cash Limit";
    }


}
