/*
 * Asks the user to pick a closing method only for bill notes whose customer offers more than one.
 * The number of such notes decides between the single-note form and the multi-note form. Each of
 * these notes is wrapped with its 1-based position in the full list.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    public static class TransactionClosingMethodSelector
    {
        public static DialogResult SetClosingMethods(List<BillNote> allBillNotes)
        {
            List<TheBillNote> theBillNotes = new List<TheBillNote>();

            for (int i = 0; i < allBillNotes.Count; i++)
            {
                BillNote billNote = allBillNotes[i];

                // Example: with notes A, B and C where only B and C offer several methods, the
                // list holds B as 2 and C as 3, and the multi-note form opens.
                if (billNote.Customer.TransactionClosingMethods.Length > 1)
                    theBillNotes.Add(new TheBillNote(billNote, i + 1));
            }

            // No note needs a choice, so OK is returned without showing any form.
            if (theBillNotes.Count == 0)
                return DialogResult.OK;

            // A single note goes to its form unwrapped, so its position number is not passed on.
            if (theBillNotes.Count == 1)
            {
                using (TransactionClosingMethodSelector_SingleBillNoteUseCase selector = new TransactionClosingMethodSelector_SingleBillNoteUseCase(theBillNotes[0].BillNote))
                    return selector.ShowDialog();
            }

            // The using blocks dispose each form after ShowDialog has returned its result.
            using (TransactionClosingMethodSelector_MultipleBillNotesUseCase selector = new TransactionClosingMethodSelector_MultipleBillNotesUseCase(theBillNotes))
                return selector.ShowDialog();
        }

        public class TheBillNote
        {
            private BillNote _billNote;
            private int _number;

            public TheBillNote(BillNote billNote, int number)
            {
                _billNote = billNote;
                _number = number;
            }

            public BillNote BillNote
            {
                get
                {
                    return _billNote;
                }
            }

            public int Number
            {
                get
                {
                    return _number;
                }
            }
        }
    }
}
