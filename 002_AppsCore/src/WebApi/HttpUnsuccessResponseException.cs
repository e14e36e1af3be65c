/*
 * An exception that carries the HTTP status code and reason phrase of an unsuccessful response;
 * only the status-code constructor sets both properties and builds the message from them.
 */
namespace Apps.Core.WebApi
{
    using System;
    using System.Net;

    public class HttpUnsuccessResponseException : Exception
    {
        public HttpUnsuccessResponseException()
        {
        }

        public HttpUnsuccessResponseException(string message) : base(message)
        {
        }

        public HttpUnsuccessResponseException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// The format puts the status both as a number and as a name, so NotFound gives "404
        /// (NotFound)".
        /// </summary>
        public HttpUnsuccessResponseException(HttpStatusCode httpStatusCode, string reasonPhrase) : base(string.Format("An http error {0:d} ({0}) occured, with reason: {1}", httpStatusCode, reasonPhrase))
        {
            this.HttpStatusCode = httpStatusCode;
            this.ReasonPhrase = reasonPhrase;
        }

        /// <summary>
        /// With the other constructors this stays the enum's default of 0, and ReasonPhrase stays
        /// null.
        /// </summary>
        public HttpStatusCode HttpStatusCode { get; private set; }

        public string ReasonPhrase { get; private set; }
    }
}
