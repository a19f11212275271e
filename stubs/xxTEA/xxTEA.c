/*
 * Stand-in for the maker's native xxTEA.dll, which is not available: not the maker's code.
 * XXTEA (Corrected Block TEA, Wheeler and Needham) on the buffer's first len/4 32-bit
 * little-endian words, in place, with a key of four 32-bit words. Each call returns 0 when the
 * buffer was changed and 1 when it holds fewer than two words and is left as it is.
 */
#include <stdint.h>
#include <stdlib.h>

#define DELTA 0x9e3779b9u
#define MX (((z >> 5 ^ y << 2) + (y >> 3 ^ z << 4)) ^ ((sum ^ y) + (key[(p & 3) ^ e] ^ z)))

static uint32_t *load_words(const unsigned char *block, int n)
{
	uint32_t *v = malloc(sizeof(uint32_t) * n);
	for (int i = 0; v != NULL && i < n; i++)
		v[i] = block[4 * i] | block[4 * i + 1] << 8 | block[4 * i + 2] << 16 | (uint32_t)block[4 * i + 3] << 24;
	return v;
}

static void store_words(unsigned char *block, uint32_t *v, int n)
{
	for (int i = 0; i < n; i++)
	{
		block[4 * i] = (unsigned char)v[i];
		block[4 * i + 1] = (unsigned char)(v[i] >> 8);
		block[4 * i + 2] = (unsigned char)(v[i] >> 16);
		block[4 * i + 3] = (unsigned char)(v[i] >> 24);
	}
	free(v);
}

int64_t xxTEA_Encode(unsigned char *block, int len, const uint32_t key[4])
{
	int n = len / 4;
	uint32_t *v, y, z, sum = 0;
	unsigned p, e, rounds;

	if (n < 2 || (v = load_words(block, n)) == NULL)
		return 1;
	rounds = 6 + 52 / n;
	z = v[n - 1];
	do
	{
		sum += DELTA;
		e = (sum >> 2) & 3;
		for (p = 0; p < (unsigned)n - 1; p++)
		{
			y = v[p + 1];
			z = v[p] += MX;
		}
		y = v[0];
		z = v[n - 1] += MX;
	} while (--rounds);
	store_words(block, v, n);
	return 0;
}

int64_t xxTEA_Decode(unsigned char *block, int len, const uint32_t key[4])
{
	int n = len / 4;
	uint32_t *v, y, z, sum;
	unsigned p, e, rounds;

	if (n < 2 || (v = load_words(block, n)) == NULL)
		return 1;
	rounds = 6 + 52 / n;
	sum = rounds * DELTA;
	y = v[0];
	do
	{
		e = (sum >> 2) & 3;
		for (p = n - 1; p > 0; p--)
		{
			z = v[p - 1];
			y = v[p] -= MX;
		}
		z = v[n - 1];
		y = v[0] -= MX;
		sum -= DELTA;
	} while (--rounds);
	store_words(block, v, n);
	return 0;
}
