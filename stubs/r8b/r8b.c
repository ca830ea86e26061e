/*
 * Stand-in for the native r8b.dll resampler that Teltetia.R8brainConsole (and Teltetia.AudioFiles) call through
 * DllImport("r8b.dll"). It is not the vendor's library: a small replacement written from the callers' signatures.
 * It reads a RIFF/WAVE file (PCM 8/16/24/32 bit or IEEE float, any channel count), resamples it to the requested
 * rate with a Kaiser-windowed sinc filter (its cut-off below the lower of the two Nyquist frequencies, so
 * downsampling is anti-aliased), and writes a PCM WAV file of the requested bit depth (8, 16, 24 or 32).
 * A failure is reported in err as a leading 0x01 followed by the text; success leaves err empty.
 */
#include <math.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* Capacity of the error buffer the callers hand in (TR8BErrLength), terminating zero included. */
#define R8B_ERR_LENGTH 129
/* Points per input sample at which the filter kernel is tabulated. */
#define KERNEL_STEPS 512

static void setError(char *err, const char *text)
{
	if(err != NULL)
		snprintf(err, R8B_ERR_LENGTH, "\x01%s", text);
}

static uint32_t readU32(const unsigned char *p) { return p[0] | (p[1] << 8) | (p[2] << 16) | ((uint32_t)p[3] << 24); }
static uint16_t readU16(const unsigned char *p) { return (uint16_t)(p[0] | (p[1] << 8)); }
static void putU32(unsigned char *p, uint32_t v) { p[0] = v; p[1] = v >> 8; p[2] = v >> 16; p[3] = v >> 24; }
static void putU16(unsigned char *p, uint16_t v) { p[0] = v; p[1] = v >> 8; }

typedef struct
{
	int rate;
	int channels;
	int bits;
	int isFloat;
	long frames;
	double *samples; /* interleaved, -1..1 */
} WavData;

/* Reads the whole file into wav; returns NULL on success, else the error text. */
static const char *readWav(const char *fileName, WavData *wav)
{
	unsigned char head[12], chunk[8], fmt[40];
	int haveFmt = 0, format = 0;
	FILE *f = fopen(fileName, "rb");
	if(f == NULL)
		return "Cannot open the input file";
	if(fread(head, 1, 12, f) != 12 || memcmp(head, "RIFF", 4) != 0 || memcmp(head + 8, "WAVE", 4) != 0)
	{
		fclose(f);
		return "The input file is not a RIFF/WAVE file";
	}
	while(fread(chunk, 1, 8, f) == 8)
	{
		uint32_t size = readU32(chunk + 4);
		if(memcmp(chunk, "fmt ", 4) == 0)
		{
			uint32_t keep = size < sizeof(fmt) ? size : sizeof(fmt);
			if(size < 16 || fread(fmt, 1, keep, f) != keep)
				break;
			fseek(f, (long)(size - keep + (size & 1)), SEEK_CUR);
			format = readU16(fmt);
			if(format == 0xFFFE && size >= 26)
				format = readU16(fmt + 24); /* WAVE_FORMAT_EXTENSIBLE: the sub-format's tag */
			wav->channels = readU16(fmt + 2);
			wav->rate = (int)readU32(fmt + 4);
			wav->bits = readU16(fmt + 14);
			haveFmt = 1;
		}
		else if(memcmp(chunk, "data", 4) == 0 && haveFmt)
		{
			int bytes = wav->bits / 8;
			long i, count;
			unsigned char *raw;
			wav->isFloat = format == 3;
			if(!((format == 1 && bytes >= 1 && bytes <= 4 && wav->bits % 8 == 0) || (wav->isFloat && (bytes == 4 || bytes == 8)))
				|| wav->channels < 1 || wav->rate < 1)
			{
				fclose(f);
				return "The input file's sample format is not supported";
			}
			raw = malloc(size > 0 ? size : 1);
			size = (uint32_t)fread(raw, 1, size, f); /* a truncated data chunk keeps what is there */
			fclose(f);
			wav->frames = (long)(size / (uint32_t)(bytes * wav->channels));
			count = wav->frames * wav->channels;
			wav->samples = malloc(sizeof(double) * (count > 0 ? count : 1));
			for(i = 0; i < count; i++)
			{
				const unsigned char *p = raw + i * bytes;
				double v;
				if(wav->isFloat)
				{
					if(bytes == 4) { float x; memcpy(&x, p, 4); v = x; }
					else { double x; memcpy(&x, p, 8); v = x; }
				}
				else if(bytes == 1)
					v = (p[0] - 128) / 128.0;
				else if(bytes == 2)
					v = (int16_t)readU16(p) / 32768.0;
				else if(bytes == 3)
					v = ((int32_t)((uint32_t)p[0] << 8 | (uint32_t)p[1] << 16 | (uint32_t)p[2] << 24) >> 8) / 8388608.0;
				else
					v = (int32_t)readU32(p) / 2147483648.0;
				wav->samples[i] = v;
			}
			free(raw);
			return NULL;
		}
		else
			fseek(f, (long)(size + (size & 1)), SEEK_CUR);
	}
	fclose(f);
	return "The input file has no format or data chunk";
}

/* Zeroth-order modified Bessel function of the first kind, for the Kaiser window. */
static double besselI0(double x)
{
	double sum = 1.0, term = 1.0;
	int k;
	for(k = 1; k < 50; k++)
	{
		term *= (x / (2.0 * k)) * (x / (2.0 * k));
		sum += term;
		if(term < sum * 1e-12)
			break;
	}
	return sum;
}

static void putSample(unsigned char *p, double v, int bytes)
{
	double scale = bytes == 1 ? 128.0 : bytes == 2 ? 32768.0 : bytes == 3 ? 8388608.0 : 2147483648.0;
	double s = floor(v * scale + 0.5);
	int32_t i;
	if(s > scale - 1.0)
		s = scale - 1.0;
	if(s < -scale)
		s = -scale;
	i = (int32_t)s;
	if(bytes == 1)
		p[0] = (unsigned char)(i + 128);
	else if(bytes == 2)
		putU16(p, (uint16_t)i);
	else if(bytes == 3)
	{
		p[0] = i; p[1] = i >> 8; p[2] = i >> 16;
	}
	else
		putU32(p, (uint32_t)i);
}

/*
 * Converts inFileName into outFileName at outRate Hz and outDepth bits. outQuality (0 = shortest filter ... 4 =
 * longest) picks the filter length; preAlloc is the number of output frames produced per block (0 or less: 4096).
 * *cancelFlag is read before each block: non-zero stops the conversion, removes the output and reports it.
 * callback and p are not used by this stand-in (the program passes null for both).
 */
void r8b_execute(const char *inFileName, const char *outFileName, int outRate, int outDepth, int outQuality, int preAlloc,
	int *cancelFlag, const char *callback, const char *p, char *err)
{
	static const int halfTapsByQuality[] = { 8, 16, 24, 32, 48 };
	WavData wav;
	const char *failure;
	unsigned char header[44], *block;
	double ratio, cutoff, halfWidth, *kernel, *weights;
	long outFrames, blockFrames, kernelLength, n;
	int outBytes = outDepth / 8, channels, quality;
	uint32_t dataSize;
	FILE *out;

	(void)callback;
	(void)p;
	if(err != NULL)
		err[0] = 0;
	if(inFileName == NULL || outFileName == NULL)
	{
		setError(err, "No input or output file name");
		return;
	}
	if(outRate <= 0)
	{
		setError(err, "Invalid output sample rate");
		return;
	}
	if(outDepth != 8 && outDepth != 16 && outDepth != 24 && outDepth != 32)
	{
		setError(err, "Unsupported output bit depth (8, 16, 24 or 32)");
		return;
	}
	memset(&wav, 0, sizeof(wav));
	failure = readWav(inFileName, &wav);
	if(failure != NULL)
	{
		setError(err, failure);
		return;
	}

	channels = wav.channels;
	ratio = (double)outRate / wav.rate;
	outFrames = (long)(((int64_t)wav.frames * outRate + wav.rate / 2) / wav.rate);
	quality = outQuality < 0 ? 0 : outQuality > 4 ? 4 : outQuality;
	/* Cut-off in cycles per input sample: just below the lower Nyquist frequency. */
	cutoff = 0.5 * (ratio < 1.0 ? ratio : 1.0) * 0.95;
	/* The filter spans halfTaps zero crossings of the sinc on each side. */
	halfWidth = halfTapsByQuality[quality] / (2.0 * cutoff);
	/* Kaiser-windowed sinc (beta 8) tabulated at KERNEL_STEPS points per input sample, read by linear interpolation. */
	kernelLength = (long)(halfWidth * KERNEL_STEPS) + 2;
	kernel = malloc(sizeof(double) * kernelLength);
	for(n = 0; n < kernelLength; n++)
	{
		double x = (double)n / KERNEL_STEPS, r = x / halfWidth;
		kernel[n] = r >= 1.0 ? 0.0 : (n == 0 ? 2.0 * cutoff : sin(2.0 * M_PI * cutoff * x) / (M_PI * x))
			* besselI0(8.0 * sqrt(1.0 - r * r)) / besselI0(8.0);
	}
	weights = malloc(sizeof(double) * ((long)(2.0 * halfWidth) + 2));
	blockFrames = preAlloc > 0 ? preAlloc : 4096;
	dataSize = (uint32_t)(outFrames * channels * outBytes);

	out = fopen(outFileName, "wb");
	if(out == NULL)
	{
		free(wav.samples);
		free(kernel);
		free(weights);
		setError(err, "Cannot create the output file");
		return;
	}
	memcpy(header, "RIFF", 4);
	putU32(header + 4, 36 + dataSize);
	memcpy(header + 8, "WAVEfmt ", 8);
	putU32(header + 16, 16);
	putU16(header + 20, 1);
	putU16(header + 22, (uint16_t)channels);
	putU32(header + 24, (uint32_t)outRate);
	putU32(header + 28, (uint32_t)(outRate * channels * outBytes));
	putU16(header + 32, (uint16_t)(channels * outBytes));
	putU16(header + 34, (uint16_t)outDepth);
	memcpy(header + 36, "data", 4);
	putU32(header + 40, dataSize);
	fwrite(header, 1, 44, out);

	block = malloc((size_t)blockFrames * channels * outBytes);
	for(n = 0; n < outFrames; n += blockFrames)
	{
		long m, end = n + blockFrames < outFrames ? n + blockFrames : outFrames;
		if(cancelFlag != NULL && *cancelFlag != 0)
		{
			fclose(out);
			remove(outFileName);
			free(block);
			free(wav.samples);
			free(kernel);
			free(weights);
			setError(err, "Conversion cancelled");
			return;
		}
		for(m = n; m < end; m++)
		{
			/* Position of output frame m on the input's time axis, in input samples. */
			double t = (double)((int64_t)m * wav.rate) / outRate;
			long first = (long)ceil(t - halfWidth), last = (long)floor(t + halfWidth), k;
			int c;
			if(first < 0)
				first = 0;
			if(last > wav.frames - 1)
				last = wav.frames - 1;
			for(k = first; k <= last; k++)
			{
				double pos = fabs(t - k) * KERNEL_STEPS, frac = pos - floor(pos);
				long i = (long)pos;
				weights[k - first] = i + 1 < kernelLength ? kernel[i] + (kernel[i + 1] - kernel[i]) * frac : 0.0;
			}
			for(c = 0; c < channels; c++)
			{
				double sum = 0.0;
				for(k = first; k <= last; k++)
					sum += wav.samples[k * channels + c] * weights[k - first];
				putSample(block + ((m - n) * channels + c) * outBytes, sum, outBytes);
			}
		}
		fwrite(block, (size_t)channels * outBytes, (size_t)(end - n), out);
	}
	free(block);
	free(wav.samples);
	free(kernel);
	free(weights);
	if(fclose(out) != 0)
		setError(err, "Cannot write the output file");
}
