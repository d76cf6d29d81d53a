// Stands in for the back-office server: SOAP 1.1 over HTTP for the web methods of the program's proxy.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using Flex.PriroNex.Mobile.PriroNexServices;

namespace PriroNexServer
{
    /// <summary>
    /// Reads each call's message and writes its answer with serializers made from the proxy's own
    /// method signatures (document/literal, wrapped, in Service.Namespace), so both ends agree by
    /// construction. A call is found by the name of the body's element.
    /// </summary>
    public class SoapEndpoint
    {
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        private class WebMethod
        {
            public MethodInfo Target;
            public XmlSerializer Request;
            public XmlSerializer Response;
        }

        private readonly BackOffice _backOffice;
        private readonly Dictionary<string, WebMethod> _methods = new Dictionary<string, WebMethod>();
        private readonly XmlSerializer _credentials = new XmlSerializer(typeof(CallingApplicationCredentials));

        public SoapEndpoint(BackOffice backOffice)
        {
            _backOffice = backOffice;
            XmlReflectionImporter importer = new XmlReflectionImporter();
            List<MethodInfo> methods = new List<MethodInfo>();
            List<XmlMapping> mappings = new List<XmlMapping>();
            foreach (MethodInfo method in typeof(Service).GetMethods())
            {
                if (!method.IsDefined(typeof(SoapDocumentMethodAttribute), false))
                    continue;
                XmlReflectionMember[] parameters = method.GetParameters().Select(p => Member(p.Name, p.ParameterType, false)).ToArray();
                XmlReflectionMember[] results = method.ReturnType == typeof(void) ? new XmlReflectionMember[0]
                    : new XmlReflectionMember[] { Member(method.Name + "Result", method.ReturnType, true) };
                mappings.Add(Keyed(importer.ImportMembersMapping(method.Name, Service.Namespace, parameters, true), method.Name));
                mappings.Add(Keyed(importer.ImportMembersMapping(method.Name + "Response", Service.Namespace, results, true), method.Name + "Response"));
                methods.Add(method);
            }
            XmlSerializer[] serializers = XmlSerializer.FromMappings(mappings.ToArray());
            for (int i = 0; i < methods.Count; i++)
            {
                Type[] parameterTypes = methods[i].GetParameters().Select(p => p.ParameterType).ToArray();
                _methods.Add(methods[i].Name, new WebMethod
                {
                    Target = typeof(BackOffice).GetMethod(methods[i].Name, parameterTypes),
                    Request = serializers[2 * i],
                    Response = serializers[2 * i + 1]
                });
            }
        }

        /// <summary>
        /// FromMappings tells the mappings apart by their keys.
        /// </summary>
        private static XmlMapping Keyed(XmlMapping mapping, string key)
        {
            mapping.SetKey(key);
            return mapping;
        }

        private static XmlReflectionMember Member(string name, Type type, bool isReturnValue)
        {
            return new XmlReflectionMember { MemberName = name, MemberType = type, IsReturnValue = isReturnValue };
        }

        /// <summary>
        /// Wrong credentials answer HTTP 401; an error the back office finds answers a SOAP fault
        /// whose text is its message.
        /// </summary>
        public void Answer(HttpListenerContext context)
        {
            MemoryStream answer = new MemoryStream();
            try
            {
                XmlDocument request = new XmlDocument();
                request.Load(context.Request.InputStream);
                XmlElement credentials = (XmlElement)request.GetElementsByTagName("CallingApplicationCredentials", Service.Namespace).Item(0);
                XmlElement body = (XmlElement)request.GetElementsByTagName("Body", SoapNamespace).Item(0);
                XmlElement call = body.ChildNodes.OfType<XmlElement>().First();
                if (credentials == null || !_backOffice.SignIn((CallingApplicationCredentials)_credentials.Deserialize(new XmlNodeReader(credentials))))
                {
                    context.Response.StatusCode = (int)HttpStatusCode.Unauthorized;
                    context.Response.Close();
                    return;
                }
                WebMethod method;
                if (!_methods.TryGetValue(call.LocalName, out method))
                    throw new BackOfficeException("Metoda necunoscuta: " + call.LocalName);
                object[] arguments = (object[])method.Request.Deserialize(new XmlNodeReader(call));
                object result;
                try
                {
                    result = method.Target.Invoke(_backOffice, arguments);
                }
                catch (TargetInvocationException ex)
                {
                    throw ex.InnerException;
                }
                WriteEnvelope(answer, writer => method.Response.Serialize(writer,
                    method.Target.ReturnType == typeof(void) ? new object[0] : new object[] { result }));
            }
            catch (Exception ex)
            {
                string message = ex is BackOfficeException ? ex.Message : ex.ToString();
                _backOffice.Log("Eroare: " + message);
                answer.SetLength(0);
                WriteEnvelope(answer, writer =>
                {
                    writer.WriteStartElement("soap", "Fault", SoapNamespace);
                    writer.WriteElementString("faultcode", "soap:Server");
                    writer.WriteElementString("faultstring", message);
                    // A fault without detail tells of the header; the calls' faults are the body's.
                    writer.WriteElementString("detail", "");
                    writer.WriteEndElement();
                });
                context.Response.StatusCode = (int)HttpStatusCode.InternalServerError;
            }
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = answer.Length;
            context.Response.OutputStream.Write(answer.GetBuffer(), 0, (int)answer.Length);
            context.Response.Close();
        }

        private static void WriteEnvelope(Stream stream, Action<XmlWriter> writeBody)
        {
            using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("soap", "Envelope", SoapNamespace);
                writer.WriteStartElement("soap", "Body", SoapNamespace);
                writeBody(writer);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }
    }
}
