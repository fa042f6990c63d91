/*
 * Logs tour fetch failures in three forms: an HTTP status with its response text, an
 * HttpRequestException, or any other exception.
 */
using System;
using System.Net;
using System.Net.Http;

namespace GARTARO.C1.Cloud.Touring
{
	public interface ITourFetcherErrorLogger
	{
		void LogTourFetchError(HttpStatusCode argStatusCode, string argResponseMessage);

		void LogHttpRequestException(HttpRequestException argHttpRequestException);

		void LogGenericException(Exception argException);
	}
}
