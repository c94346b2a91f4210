/*
 * Computes one check digit for a string of decimal digits. It starts at row 0 of moduloArray, each
 * digit picks a column whose value becomes the next row, and column 10 of the last row reached is
 * returned.
 */
using System;
using System.Collections.Generic;

namespace IxtaVik.ESR
{
    public class ESRCheckDigit
    {
        public static int[][] moduloArray = new int[][]
	    { 
            new int[]{0,9,4,6,8,2,7,1,3,5,0},
            new int[]{9,4,6,8,2,7,1,3,5,0,9},
            new int[]{4,6,8,2,7,1,3,5,0,9,8},
            new int[]{6,8,2,7,1,3,5,0,9,4,7},
            new int[]{8,2,7,1,3,5,0,9,4,6,6},
            new int[]{2,7,1,3,5,0,9,4,6,8,5},
            new int[]{7,1,3,5,0,9,4,6,8,2,4},
            new int[]{1,3,5,0,9,4,6,8,2,7,3},
            new int[]{3,5,0,9,4,6,8,2,7,1,2},
            new int[]{5,0,9,4,6,8,2,7,1,3,1}
        };



        public static int GetCheckDigit(string strESRNum)
        {
            return GetNextDigit(strESRNum.Trim(), 0);
        }

        /// <summary>
        /// Example for "3": row 0, column 3 holds 6, and the empty rest then returns row 6, column
        /// 10, which is 4. A non-digit, such as an inner space, makes Convert.ToInt32 throw.
        /// </summary>
        public static int GetNextDigit(string strESRNum, int rowIndex)
        {
            if (strESRNum.Length > 0)
            {
                string remeindingESR = strESRNum.Remove(0, 1);

                int colIndex = Convert.ToInt32(strESRNum[0].ToString());
                int newIndex = moduloArray[rowIndex][colIndex];
     
                return GetNextDigit(remeindingESR, newIndex);

            }
            else
            {
                return moduloArray[rowIndex][10];
            }
   
        }
    }
}
