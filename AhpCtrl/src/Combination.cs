/*
 * Lists every r-element combination of 1..n in lexicographic order, each stored as an ArrayList of
 * ints inside one result list. The constructor presizes that list from n choose r. RCombination
 * then seeds the first combination 1..r and advances it with UpAry until CompareIntArray finds it
 * equal to the last one, n-r+1..n. Results are read through ArrayCombinationResult after
 * RCombination has run.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace AhpCtrl
{
    public class Combination
    {
        private ArrayList _listResult;
        private ArrayList _oneResultList;
        private int _n = -1;
        private int _r = -1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Combination(int n, int r)
        {
            _n = n;
            _r = r;
            // An r of -1 presizes for all 2^n subsets; RCombination rejects -1, so this only sets
            // the initial capacity.
            if (-1 != r)
            {
                int ResultCount = GetCountCombination(n, r);
                _listResult = new ArrayList(ResultCount);
            }
            else
            {
                _listResult = new ArrayList((int)Math.Pow(2, n));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetCountCombination(int N, int R)
        {
            // Computes n choose r as the product of the top R factors divided by R!, e.g. N=4, R=2
            // gives (3*4)/2 = 6.
            ulong resultDivid = 1;
            ulong resultDivisor = 1;
            int indexUp = N - R + 1;
            for (; indexUp <= N; indexUp++)
            {
                resultDivisor *= (ulong)indexUp;
            }
            resultDivid = GetVax(R);
            return (int)(resultDivisor / resultDivid);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ulong GetVax(int vvb)
        {
            ulong resultDivid = 1;
            int indexUp = 1;
            for (; indexUp <= vvb; indexUp++)
            {
                resultDivid *= (ulong)indexUp;
            }
            return resultDivid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RCombination()
        {
            // Uses the current N and R, so values set through the setters after construction apply
            // here, though the initial capacity came from the constructor's values.
            if (-1 == _r || _r > _n)
            {
                throw new Exception("未初始化");
            }
            int[] arrayOneResult = new int[_r];
            int[] arrayMaxPart = new int[_r];
            int[] arrayMinPart = new int[_r];
            int indexN = 0;
            for (; indexN < _r; ++indexN)
            {
                arrayOneResult[indexN] = indexN + 1;
            }
            indexN = 0;
            for (; indexN < _r; ++indexN)
            {
                // arrayMinPart holds the final combination and arrayMaxPart the working one; for
                // n=4, r=2 they start as [3,4] and [1,2].
                arrayMinPart[indexN] = _n - _r + indexN + 1;
            }
            indexN = 0;
            for (; indexN < _r; ++indexN)
            {
                arrayMaxPart[indexN] = indexN + 1;
            }

            _oneResultList = new ArrayList(arrayOneResult.Length);
            for (int i = 0; i < arrayOneResult.Length; ++i)
            {
                _oneResultList.Add((int)arrayOneResult[i]);
            }
            // Each call appends to the same result list, so a second call stores the whole
            // sequence again. With r = 0 one empty list is added and the loop ends at once, since
            // empty arrays compare equal.
            _listResult.Add(_oneResultList);
            for (; !CompareIntArray(arrayMaxPart, arrayMinPart);)
            {
                UpAry(ref arrayMaxPart);
                _oneResultList = new ArrayList(arrayMaxPart.Length);
                for (int i = 0; i < arrayMaxPart.Length; ++i)
                {
                    _oneResultList.Add((int)arrayMaxPart[i]);
                }
                _listResult.Add(_oneResultList);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CompareIntArray(int[] a, int[] b)
        {
            for (int i = 0; i < a.Length; ++i)
            {
                if (a[i] == b[i])
                {
                    continue;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpAry(ref int[] arrayOneResult)
        {
            int iLevel = _r - 1;
            for (; iLevel >= 0; --iLevel)
            {
                // Slot iLevel can reach at most n-(r-1-iLevel). Full slots are skipped from the
                // right, the first one that is not full is incremented, and each later slot
                // becomes one more than its left neighbour. For n=4, r=2, [1,4] becomes [2,3].
                if (arrayOneResult[iLevel] >= _n - (_r - 1 - iLevel))
                {
                    continue;
                }
                ++arrayOneResult[iLevel];
                for (int indexN = 1; indexN <= _r - 1 - iLevel; ++indexN)
                {
                    arrayOneResult[iLevel + indexN] = arrayOneResult[iLevel + indexN - 1] + 1;
                }
                return;
            }
        }

        public int N
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return _n;
                }
            [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    _n = value;
                }
        }

        public int R
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return _r;
                }
            [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    _r = value;
                }
        }

        public ArrayList ArrayCombinationResult
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return _listResult;
                }
        }
    }
}
