using System;
using System.Collections.Generic;

namespace ConfusabilityBridge {
    /// <summary>
    /// Wraps one native engine handle. Transcriptions are cached per instance and released in
    /// Dispose, while scores are cached in a static Evaluation that every instance shares.
    /// </summary>
    public class Clarity : IDisposable {

        private IntPtr mConfPtr = IntPtr.Zero;
        private Dictionary<string, TRANSCRIPTION> mTranscriptions = new Dictionary<string, TRANSCRIPTION>();

        private struct TRANSCRIPTION {
            public IntPtr transcription;
            public uint count;
        }

        /// <summary>
        /// Joins two words into one cache key. It is stripped from every input so that a key always
        /// splits back into exactly two words, e.g. "go;;stop".
        /// </summary>
        private static string DELIMETER_STR = ";;";
        private static Evaluation mInternalCache = new Evaluation();

        /// <summary>
        /// Clear the cached memory of computed confusabilities.  Only use this if you're short on memory.
        /// </summary>
        public static void clearInternalCache() {
            mInternalCache = new Evaluation();
        }

        public Clarity() {
            mConfPtr = ConfusabilityFunctions.setup();
        }

        /// <summary>
        /// This uses IPA transcription of the words. Words that are equal ignoring case are fully confusable.
        /// </summary>
        /// <returns>A [0,100]%-confusable metric. (Lower is more distinguishable.)</returns>
        public ulong compare(string a, string b) {
            //check the cache
            if (mInternalCache.contains(a, b)) {
                // Either order of the pair hits, because the score is stored once for both a->b
                // and b->a.
                return mInternalCache.lookup(a, b);
            }

            // Strip here too, so the key stored below matches the stripped keys that contains and
            // lookup build. For example, "a;;b" becomes "ab".
            a = a.Replace(DELIMETER_STR, "");
            b = b.Replace(DELIMETER_STR, "");

            //check if they're literally the same
            if (a.ToLower() == b.ToLower()) {
                return 100;
            }

            //the returned confusability
            ulong confusability;

            //convert strings to transcriptions
            TRANSCRIPTION key = transcribeString(a);
            TRANSCRIPTION cri = transcribeString(b);

            if (!mTranscriptions.ContainsKey(a) || !mTranscriptions.ContainsKey(b) ||
                ConfusabilityFunctions.getConfusability(mConfPtr, key.transcription, key.count, cri.transcription, cri.count, out confusability) != 0) {
                throw new InvalidOperationException("Confusability could not be computed for \"" + a + "\" and \"" + b + "\".");
            }

            mInternalCache.addConfusor(a, b, confusability);

            return confusability;
        }

        private TRANSCRIPTION transcribeString(string trans) {
            // Keyed by the exact string, so "Go" and "go" are transcribed and held separately.
            if(mTranscriptions.ContainsKey(trans)) {
                return mTranscriptions[trans];
            }

            TRANSCRIPTION tran = new TRANSCRIPTION();
            // Only a zero (success) result is cached. Only cached transcriptions are handed back
            // in Dispose.
            if(ConfusabilityFunctions.getTranscription(mConfPtr, trans, out tran.transcription, out tran.count) == 0) {
                mTranscriptions.Add(trans, tran);
            }
            return tran;
        }

        /// <summary>
        /// This uses IPA transcription of the words. Compares every pair of the given strings.
        /// </summary>
        /// <returns>The evaluation holding a [0,100]%-confusable metric per pair. (Lower is more distinguishable.)</returns>
        public Evaluation compare(string[] strs) {
            // Visits each unordered pair once, so n words give n(n-1)/2 calls; 4 words give 6.
            Evaluation evals = new Evaluation();
            for (int i = 0; i < strs.Length; i++) {
                for (int j = i + 1; j < strs.Length; j++) {
                    // compare also fills the shared static cache. This Evaluation holds only this
                    // batch.
                    evals.addConfusor(strs[i], strs[j], compare(strs[i], strs[j]));
                }
            }
            return evals;
        }

        /// <summary>
        /// Maps "a;;b" keys to scores. A pair is found in either order.
        /// </summary>
        public class Evaluation {

            private Dictionary<string, ulong> mResultMap = new Dictionary<string, ulong>();

            internal Evaluation() {
            }

            internal void addConfusor(string a, string b, ulong confusability) {
                // The first stored value wins. A later add for the same pair in either order is
                // dropped.
                if(contains(a, b)) {
                    //sometimes we call this algorithm a->b or b->a, so ignore the later computation which is the same value
                    return;
                }
                string key = a + Clarity.DELIMETER_STR + b;
                mResultMap.Add(key, confusability);
            }

            public bool contains(string a, string b) {
                a = a.Replace(Clarity.DELIMETER_STR, "");
                b = b.Replace(Clarity.DELIMETER_STR, "");

                string key1 = a + Clarity.DELIMETER_STR + b;
                string key2 = b + Clarity.DELIMETER_STR + a;

                return mResultMap.ContainsKey(key1) || mResultMap.ContainsKey(key2);
            }

            public ulong lookup(string a, string b) {
                a = a.Replace(Clarity.DELIMETER_STR, "");
                b = b.Replace(Clarity.DELIMETER_STR, "");

                string key1 = a + Clarity.DELIMETER_STR + b;
                string key2 = b + Clarity.DELIMETER_STR + a;
                if(mResultMap.ContainsKey(key1)) {
                    return mResultMap[key1];
                } else if(mResultMap.ContainsKey(key2)) {
                    return mResultMap[key2];
                } else {
                    // An absent pair returns 0, the same as a real score of 0. Call contains first
                    // to tell them apart.
                    return 0;
                }
            }

            /// <summary>
            /// Returns the list of words that are confused with the given word based on the confusability threshold [0,100].
            /// </summary>
            public List<string> getConfusedWith(string top, ulong confusionThreshold) {
                top = top.Replace(Clarity.DELIMETER_STR, "");
                List<string> ret = new List<string>();
                foreach (string key in mResultMap.Keys) {
                    // Strictly greater: with threshold 70, a pair scoring exactly 70 is not
                    // listed.
                    if(mResultMap[key] > confusionThreshold) {
                        string[] pair = key.Split(new string[]{ Clarity.DELIMETER_STR }, StringSplitOptions.None);
                        // Exact, case-sensitive match against the stored words.
                        if(pair[0] == top) {
                            ret.Add(pair[1]);
                        } else if(pair[1] == top) {
                            ret.Add(pair[0]);
                        }
                    }
                }
                return ret;
            }
        }

        public void Dispose() {
            // Transcriptions are handed back while the handle is still live, because returning
            // them needs that handle.
            foreach(TRANSCRIPTION tr in mTranscriptions.Values) {
                ConfusabilityFunctions.returnTranscription(mConfPtr, tr.transcription);
            }
            mTranscriptions.Clear();

            // A second call does nothing, since the dictionary is emptied and the handle is
            // zeroed.
            if(mConfPtr != IntPtr.Zero) {
                ConfusabilityFunctions.cleanup(mConfPtr);
                mConfPtr = IntPtr.Zero;
            }
        }

        ~Clarity() {
            // Frees the native handle when the caller never disposes.
            Dispose();
        }
    }
}
