/*
 * Splits one table's order items among bill notes that are paid now, or sets them aside to pay
 * later. Every item starts in a single note. PayLater, PayNow, CreateBillNote and AddToBillNote
 * then move an item by first taking it out of whichever note or the pay-later list holds it. After
 * each move, empty notes are dropped, so note indices can shift. ItemStatusChanged reports a
 * single moved item. Reset tells listeners to re-read the whole layout.
 */
using System;
using System.Collections.Generic;


namespace Flex.PriroNex.Mobile
{
    public class BillNotesBuilder
    {
        /// <summary>
        /// Notes in display order. A note's position in this list is the ID returned by
        /// GetBillNotesIDs and taken by AddToBillNote.
        /// </summary>
        private List<VirtualBillNote> _virtualBillNotes = new List<VirtualBillNote>();
        private IBillingService _billingService;
        private ICustomerService _customerService;
        /// <summary>
        /// The same array the caller passed in, sorted in place by the constructor. Its length caps
        /// how many notes may exist.
        /// </summary>
        private LocalOpenOrderItem[] _items;
        public delegate void ItemStatusChangedHandler(BillNotesBuilder sender, LocalOpenOrderItem item);
        public event ItemStatusChangedHandler ItemStatusChanged;
        public event EventHandler Reset;
        private TakenTable _table;
        /// <summary>
        /// Items in no note. An item is meant to sit either here or in exactly one note.
        /// </summary>
        private List<LocalOpenOrderItem> _payedLaterItems = new List<LocalOpenOrderItem>();

        public BillNotesBuilder(TakenTable table, IBillingService billingService,
            LocalOpenOrderItem[] items, ICustomerService customerService)
        {
            _table = table;
            _billingService = billingService;
            _customerService = customerService;
            _items = items;
            // Array.Sort reorders the caller's array itself by product name, so the caller sees
            // the new order too.
            Array.Sort(items, delegate(LocalOpenOrderItem i1, LocalOpenOrderItem i2)
            {
                return i1.Product.Name.CompareTo(i2.Product.Name);   
            });
            this._virtualBillNotes.Add(new VirtualBillNote(items));
        }


        private void OnItemStatusChanged(LocalOpenOrderItem item)
        {
            if (ItemStatusChanged != null)
                ItemStatusChanged(this, item);
        }

        private void OnReset()
        {
            if (Reset != null)
                Reset(this, EventArgs.Empty);
        }



        public TakenTable Table
        {
            get
            {
                return this._table;
            }
        }

        public BillNote[] GetBillNotes()
        {
            List<Flex.PriroNex.Mobile.BillNote> retList = new List<Flex.PriroNex.Mobile.BillNote>();
            foreach (VirtualBillNote vbn in this._virtualBillNotes)
            {
                // Each note gets its own new anonymous customer from the customer service, so two
                // notes never share one.
                BillNote bn = new Flex.PriroNex.Mobile.BillNote(this._customerService.CreateAnnonymousCustomer(), vbn.ToArray(),
                    this._billingService);
                retList.Add(bn);
            }
            return retList.ToArray();
        }


        public int CreateBillNote(LocalOpenOrderItem item)
        {

            // At most one note per item. With 3 items and 3 notes, a fourth note is refused before
            // anything is moved.
            if (this._virtualBillNotes.Count == this._items.Length)
                throw new ValidationException("Nu aveti voie sa creati mai multe note de plata decat numarul de produse pe care le aveti");
            this.RemoveItemFromCurrentVirtualBillNote(item);

            VirtualBillNote vbn = new VirtualBillNote();
            vbn.Add(item);

            this._virtualBillNotes.Add(vbn);
            this.OnItemStatusChanged(item);
            this.ClearEmptyVirtualBillNotes();
            // The new note is last and holds the item, so cleanup cannot remove it. With A and B
            // in note 0, splitting off A returns 1. If A was alone, note 0 empties and is dropped,
            // so it returns 0.
            return _virtualBillNotes.Count - 1;
        }

        /// <summary>
        /// Only the first holder is searched. An item found in a note is not also looked for in the
        /// pay-later list.
        /// </summary>
        private void RemoveItemFromCurrentVirtualBillNote(LocalOpenOrderItem item)
        {
            VirtualBillNote vbn = this.FindVirtualBillNote(item);
            if (vbn != null)
            {
                vbn.Remove(item);
                return;
            }
            if (_payedLaterItems.Contains(item))
            {
                _payedLaterItems.Remove(item);
                return;
            }
        }

        public int[] GetBillNotesIDs()
        {
            List<int> ret = new List<int>();
            // IDs are just the positions 0 to Count-1, so they go stale after any call that drops
            // an empty note.
            for (int i = 0; i < this._virtualBillNotes.Count; i++)
            {
                ret.Add(i);
            }
            return ret.ToArray();
        }

        private void ClearEmptyVirtualBillNotes()
        {
            List<VirtualBillNote> virtualBillNotesToRemove = new List<VirtualBillNote>();
            VirtualBillNote vbn;

            // Empty notes are gathered first and removed afterwards, because removing from a List
            // while enumerating it throws InvalidOperationException.
            foreach (VirtualBillNote test_vbn in this._virtualBillNotes)
            {
                vbn = test_vbn;
                if (vbn.Count == 0)
                {
                    virtualBillNotesToRemove.Add(vbn);
                }
            }
            foreach (VirtualBillNote test_vbn in virtualBillNotesToRemove)
            {
                vbn = test_vbn;
                this._virtualBillNotes.Remove(vbn);
            }
            // Reset fires even when nothing was removed, so every move ends with a full refresh
            // for listeners.
            this.OnReset();
        }


        public void AddToBillNote(int billNoteIndex, LocalOpenOrderItem item)
        {
            VirtualBillNote vbn = this.FindVirtualBillNote(item);
            // If the item is already in the target note, this returns without raising any event.
            if (vbn != null && (_virtualBillNotes.IndexOf(vbn) == billNoteIndex))
                return;
            this.RemoveItemFromCurrentVirtualBillNote(item);
            this._virtualBillNotes[billNoteIndex].Add(item);
            this.OnItemStatusChanged(item);
            // Moving the last item out of a note removes that note, so later notes shift down by
            // one index.
            this.ClearEmptyVirtualBillNotes();
        }

        public void PayLater(LocalOpenOrderItem item)
        {
            this.RemoveItemFromCurrentVirtualBillNote(item);
            this._payedLaterItems.Add(item);
            this.OnItemStatusChanged(item);
            this.ClearEmptyVirtualBillNotes();
        }

        /// <summary>
        /// Matching relies on List.Contains, so it uses the item type's Equals. The first note
        /// holding the item wins.
        /// </summary>
        private VirtualBillNote FindVirtualBillNote(LocalOpenOrderItem item)
        {
            foreach (VirtualBillNote vbn in this._virtualBillNotes)
            {
                if (vbn.Contains(item))
                {
                    return vbn;
                }
            }
            return null;
        }

        public LocalOpenOrderItem[] GetPayedLaterItems()
        {
            return _payedLaterItems.ToArray();
        }


        public void PayAllLater()
        {
            // Every item from the order goes to pay-later, whatever note it was in, and no notes
            // remain.
            this._payedLaterItems.Clear();
            this._payedLaterItems.AddRange(this._items);
            this._virtualBillNotes.Clear();
            this.OnReset();
        }

        public void PayNow(LocalOpenOrderItem item)
        {
            // An item already in some note stays where it is. Only unassigned items go to note 0.
            VirtualBillNote vbn = this.FindVirtualBillNote(item);
            if (vbn != null)
                return;
            if (_payedLaterItems.Contains(item))
                _payedLaterItems.Remove(item);
            // A note 0 is created when none exist, for example after PayAllLater.
            if (_virtualBillNotes.Count == 0)
                this._virtualBillNotes.Add(new VirtualBillNote());
            this._virtualBillNotes[0].Add(item);
            // Unlike the other moves, this does not run the empty-note cleanup or raise Reset.
            this.OnItemStatusChanged(item);
        }
       
        public void PayAllNow()
        {
            if (_virtualBillNotes.Count == 0)
                this._virtualBillNotes.Add(new VirtualBillNote());
            // Pay-later items are appended after the items already in note 0.
            this._virtualBillNotes[0].AddRange(this._payedLaterItems);
            this._payedLaterItems.Clear();
            this.OnReset();
        }

        public int? GetBillNoteIndex(LocalOpenOrderItem item)
        {
            VirtualBillNote vbn = this.FindVirtualBillNote(item);
            if (vbn == null)
                return null;
            else
                return this._virtualBillNotes.IndexOf(vbn);
        }

        public LocalOpenOrderItem[] GetAllItems()
        {
            // Returns the stored array itself, not a copy.
            return _items;
        }


        /// <summary>
        /// A plain list of items with no behaviour of its own. It exists so the builder can tell
        /// its notes apart by reference.
        /// </summary>
        private class VirtualBillNote : List<LocalOpenOrderItem>
        {
            public VirtualBillNote()
            {
            }

            public VirtualBillNote(IEnumerable<LocalOpenOrderItem> items)
                : base(items)
            {
            }
        }
    }
}
