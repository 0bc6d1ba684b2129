/*
 * Computes a 64-bit fingerprint of the assembly and caches it in enciphered form.
 * ComputeFingerprint first checks that the calling assembly and the stack frame above it belong to
 * this assembly. It then deciphers the cached value, and a zero means nothing is stored yet. In
 * that case it hashes the public key token, the simple name and eight bytes interleaved from two
 * metadata-derived ints. It enciphers the result back into the shared TeaCipher under a lock. The
 * MetadataSeed classes derive one of those ints from the metadata tokens of the nested types, so
 * adding or reordering types here changes the fingerprint.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

internal static class AssemblyFingerprint
{
  /// <summary>
  /// Holds the cached fingerprint as two enciphered ints, and its construction stores the
  /// enciphered form of zero, which ComputeFingerprint reads as "not yet computed"; it also serves
  /// as the lock object.
  /// </summary>
  private static TeaCipher ctx = new TeaCipher();

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static long ComputeFingerprint()
  {
    // Returns 0 instead of a fingerprint when the caller checks fail, so outside callers get the
    // same value as an unset cache.
    if (Assembly.GetCallingAssembly() != typeof(AssemblyFingerprint).Assembly || !IsTrustedCaller())
      return 0L;

    // The lock makes the read, compute and store sequence atomic, so concurrent first calls do not
    // both hash and overwrite the cache.
    lock (ctx)
    {
      long result = ctx.Decrypt();
      if (result == 0L)
      {
        var asm = Assembly.GetExecutingAssembly();
        var data = new List<byte>();
        AssemblyName name;
        try
        {
          // If GetName throws, the name is rebuilt by parsing FullName so the hash can still
          // proceed.
          name = asm.GetName();
        }
        catch
        {
          name = new AssemblyName(asm.FullName);
        }
        var key = name.GetPublicKeyToken();
        // An empty token is treated like no token, so an unsigned assembly contributes only its
        // name and seeds.
        if (key != null && key.Length == 0)
          key = null;
        if (key != null)
          data.AddRange(key);
        data.AddRange(Encoding.Unicode.GetBytes(name.Name));

        int localMeta = GetMetadataToken(typeof(AssemblyFingerprint));
        int stackMeta = MetadataSeedB.ComputeSeed();
        // Bytes of the two ints alternate in a fixed shuffled order; for localMeta 0x02000005 its
        // bytes go out as 0x02, then 0x00, then 0x05 at the seventh position, with stackMeta's
        // bytes in between.
        data.Add((byte)(localMeta >> 24));
        data.Add((byte)(stackMeta >> 16));
        data.Add((byte)(localMeta >> 8));
        data.Add((byte)stackMeta);
        data.Add((byte)(localMeta >> 16));
        data.Add((byte)(stackMeta >> 8));
        data.Add((byte)localMeta);
        data.Add((byte)(stackMeta >> 24));

        int count = data.Count;
        ulong acc = 0UL;
        // Each byte is added to a 64-bit accumulator and then mixed by a shift-add and a
        // shift-xor, with wraparound modulo 2^64, so every input byte affects all later state.
        for (int i = 0; i != count; i++)
        {
          acc += data[i];
          acc = unchecked(acc + (acc << 20));
          acc = unchecked(acc ^ (acc >> 12));
          // Clears each buffer byte once it has been consumed, leaving the list all zeros after
          // the loop.
          data[i] = 0;
        }
        // Final shift-add and shift-xor rounds spread the last bytes' influence across the high
        // bits before the fixed xor.
        acc = unchecked(acc + (acc << 6));
        acc = unchecked(acc ^ (acc >> 22));
        acc = unchecked(acc + (acc << 30));
        result = unchecked((long)acc);
        result ^= 169900643600731251L;

        ctx.Encrypt(result);
      }
      return result;
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private static bool IsTrustedCaller()
  {
    return IsFrameInAssembly();
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private static bool IsFrameInAssembly()
  {
    var trace = new StackTrace();
    // Frame 0 is IsFrameInAssembly, 1 is IsTrustedCaller and 2 is the guarded method, so frame 3
    // is whoever called that method; NoInlining on each of these keeps that count valid.
    var frame = trace.GetFrame(3);
    var method = frame == null ? null : frame.GetMethod();
    var type = method == null ? null : method.DeclaringType;
    // A frame declared by RuntimeMethodHandle is refused, as is a missing frame or a type from
    // another assembly.
    if (type == typeof(RuntimeMethodHandle))
      return false;
    if (type == null)
      return false;
    if (type.Assembly != typeof(AssemblyFingerprint).Assembly)
      return false;
    return true;
  }

  private static int GetMetadataToken(Type mt) { return mt.MetadataToken; }

  /// <summary>
  /// Keeps one 64-bit value as two ints enciphered with 32 TEA rounds under a fixed 128-bit key.
  /// </summary>
  private sealed class TeaCipher
  {
    private int low;
    private int high;

    internal TeaCipher()
    {
      Encrypt(0L);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal long Decrypt()
    {
      // A failed caller check yields a fixed non-zero constant rather than the deciphered value.
      if (Assembly.GetCallingAssembly() != typeof(TeaCipher).Assembly)
        return 2918384L;
      if (!AssemblyFingerprint.IsTrustedCaller())
        return 2918384L;

      int[] key = new int[4];
      key[3] = -1265168597;
      key[1] = -1723923504;
      key[2] = -1114900720;
      key[0] = 1641749313;
      int lo = low;
      int hi = high;
      int delta = unchecked((int)0x9E3779B9);
      // The starting sum is delta times 32 modulo 2^32, so the rounds undo Encrypt's in reverse
      // order.
      int sum = unchecked((int)0xC6EF3720);
      for (int round = 0; round != 32; ++round)
      {
        hi = unchecked(hi - ((lo << 4 ^ lo >> 5) + lo ^ sum + key[sum >> 11 & 3]));
        sum = unchecked(sum - delta);
        lo = unchecked(lo - ((hi << 4 ^ hi >> 5) + hi ^ sum + key[sum & 3]));
      }

      // The local key copy is zeroed after use in both directions.
      for (int i = 0; i != 4; ++i)
        key[i] = 0;

      // Recombines hi as the upper 32 bits and lo as the lower, the reverse of Encrypt's split.
      return unchecked((long)((ulong)hi << 32 | (uint)lo));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void Encrypt(long value)
    {
      if (Assembly.GetCallingAssembly() != typeof(TeaCipher).Assembly)
        return;
      if (!AssemblyFingerprint.IsTrustedCaller())
        return;

      int[] key = new int[4];
      key[1] = -1723923504;
      key[0] = 1641749313;
      key[2] = -1114900720;
      key[3] = -1265168597;
      int delta = unchecked((int)0x9E3779B9);
      // Splits the value into its low and high 32 bits, which become the two TEA halves.
      int lo = unchecked((int)value);
      int hi = unchecked((int)(value >> 32));
      int sum = 0;
      for (int round = 0; round != 32; ++round)
      {
        lo = unchecked(lo + ((hi << 4 ^ hi >> 5) + hi ^ sum + key[sum & 3]));
        sum = unchecked(sum + delta);
        hi = unchecked(hi + ((lo << 4 ^ lo >> 5) + lo ^ sum + key[sum >> 11 & 3]));
      }

      for (int i = 0; i != 4; ++i)
        key[i] = 0;

      // Only written after all rounds finish; a failed caller check leaves the previous cached
      // pair untouched.
      low = lo;
      high = hi;
    }
  }

  /// <summary>
  /// The ComputeSeed calls form an acyclic chain B→A→E→D→F→C, and C uses only tokens, so the
  /// recursion ends.
  /// </summary>
  private sealed class MetadataSeedA
  {
    public MetadataSeedA() { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int ComputeSeed()
    {
      return MixOps.XorDifference(GetMetadataToken(typeof(MetadataSeedA)), MixOps.XorMix(MixOps.SubtractXor(GetMetadataToken(typeof(MetadataSeedE)), GetMetadataToken(typeof(MetadataSeedB))), MixOps.XorMix(GetMetadataToken(typeof(MetadataSeedD)) ^ 1595095870, MetadataSeedE.ComputeSeed())));
    }
  }

  private sealed class MetadataSeedB
  {
    public MetadataSeedB() { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int ComputeSeed()
    {
      return MixOps.XorMix(MixOps.SubtractXor(GetMetadataToken(typeof(MetadataSeedF)), MixOps.XorMix(GetMetadataToken(typeof(MetadataSeedB)), GetMetadataToken(typeof(MetadataSeedE)))), MetadataSeedA.ComputeSeed());
    }
  }

  private sealed class MetadataSeedC
  {
    public MetadataSeedC() { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int ComputeSeed()
    {
      return MixOps.XorMix(GetMetadataToken(typeof(MetadataSeedC)), MixOps.XorDifference(GetMetadataToken(typeof(MetadataSeedB)), MixOps.SubtractXor(GetMetadataToken(typeof(MetadataSeedF)), MixOps.XorMix(GetMetadataToken(typeof(MetadataSeedD)), MixOps.XorDifference(GetMetadataToken(typeof(MetadataSeedE)), GetMetadataToken(typeof(MetadataSeedA)))))));
    }
  }

  private sealed class MetadataSeedD
  {
    public MetadataSeedD() { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int ComputeSeed()
    {
      return MixOps.XorMix(MixOps.XorDifference(MetadataSeedF.ComputeSeed() ^ 527758446, GetMetadataToken(typeof(MetadataSeedC))), MixOps.SubtractXor(GetMetadataToken(typeof(MetadataSeedB)) ^ GetMetadataToken(typeof(MetadataSeedA)), 1550985502));
    }
  }

  private sealed class MetadataSeedE
  {
    public MetadataSeedE() { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int ComputeSeed()
    {
      return MixOps.SubtractXor(MixOps.SubtractXor(MetadataSeedD.ComputeSeed(), MixOps.XorDifference(GetMetadataToken(typeof(MetadataSeedE)), MetadataSeedF.ComputeSeed())), GetMetadataToken(typeof(MetadataSeedA)));
    }
  }

  /// <summary>
  /// All three mixes wrap on overflow, so any token values give a defined result.
  /// </summary>
  private static class MixOps
  {
    internal static int XorDifference(int a, int b) { return unchecked(a ^ (b + 1691376209)); }
    internal static int SubtractXor(int a, int b) { return unchecked((a - 1198452910) ^ (b - 1398448929)); }
    internal static int XorMix(int a, int b) { return unchecked(a ^ ((b + 1357797527) ^ (a - b))); }
  }

  private sealed class MetadataSeedF
  {
    public MetadataSeedF() { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int ComputeSeed()
    {
      return MixOps.XorDifference(GetMetadataToken(typeof(MetadataSeedD)), GetMetadataToken(typeof(MetadataSeedC)) ^ MixOps.SubtractXor(GetMetadataToken(typeof(MetadataSeedF)), MixOps.XorMix(GetMetadataToken(typeof(MetadataSeedA)), MetadataSeedC.ComputeSeed())));
    }
  }
}
