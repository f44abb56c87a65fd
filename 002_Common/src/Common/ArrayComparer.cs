using System;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// and array compare utility classfor CommXml
    /// </summary>
    public class ArrayComparer
    {

        /// <summary>
        /// calculate difference between currentarray and new array
        /// </summary>
        /// <param name="currentarray"></param>
        /// <param name="newarray"></param>
        /// <returns></returns>
        public ArrayDiffItem[] CompareArray(Array currentarray, Array newarray)
        { 
            //the collection of difference
            System.Collections.ArrayList difflist=new System.Collections.ArrayList();
            //the single item of difference to be added to list
            ArrayDiffItem diffitem;
            //a temporary array item
            object arrayitem;

            // An item missing from the new array is reported as removed, and removals always come
            // before additions.
            foreach (object o in currentarray)
            {
                // A null new array counts as empty, so every current item is reported removed; a
                // null current array makes the foreach throw.
                if (!IsInArray(o, newarray))
                {
                    diffitem=new ArrayDiffItem(DiffType.Remove,o);
                    difflist.Add(diffitem);
                }
            }

            foreach (object o in newarray ?? new object[0])
            {
                arrayitem = o;
                // Duplicates are not counted, so an item present once in each array gives no
                // difference even if it repeats in one.
                if(!IsInArray(arrayitem, currentarray))
                {
                    diffitem=new ArrayDiffItem(DiffType.Add,arrayitem);
                    difflist.Add(diffitem);
                }
            }

            //change the list of differences to an array and return it
            return (ArrayDiffItem[])difflist.ToArray(typeof(ArrayDiffItem));
        }

        /// <summary>
        /// if the item is in the array
        /// </summary>
        /// <param name="o"></param>
        /// <param name="array"></param>
        /// <returns></returns>
        private bool IsInArray(object o, Array array)
        {
            bool ii;

            ii=false;
            
            if(array==null)
            {
                return false;
            }
            
            foreach (object i in array)
            {
                // A null element in the searched array makes Equals throw; value types compare by
                // value, so boxed 3 matches boxed 3.
                if (i.Equals(o))
                {
                    ii = true;
                    break;
                }
            }
            return ii;
        }
    }
}
