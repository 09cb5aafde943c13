/*
 * Turns a raw push notification byte payload into a typed Notify message body, then checks the
 * parsed body before use. DeserialiseNotifyMessage decodes the bytes as UTF-8 JSON, reads the
 * 'type' property to pick the body class, and reports that type through an out parameter. Each
 * Verify method checks one body type. The drive item and channel registered checks share
 * VerifyBasePayload for the three period fields. Malformed input makes deserialisation throw,
 * whereas verification only logs and returns false.
 */
using System;
using System.Text;
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.CommonServices.Exceptions;
using PRIVERIO.Client.CommonServices.Models.NotifyModel;

using WELTERIA.PRIVERIO.Logger;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PRIVERIO.Client.CommonServices.Helpers
{
    public static class NotifyDeserialiseFunctions
    {
        /// <exception cref="ArgumentException"></exception>
        /// <exception cref="InvalidCastException"></exception>
        /// <exception cref="NotifyMessageParseException"></exception>
        /// <exception cref="NullReferenceException"></exception>
        /// <exception cref="JsonSerializationException"></exception>
        public static NotifyBody DeserialiseNotifyMessage(
            ILog logger, byte[] payload, out NotifyPayloadTypeEnum payloadType)
        {
            // Null or empty bytes are rejected before decoding, so an empty payload throws
            // ArgumentException instead of yielding an empty string.
            if (null == payload || 0 == payload.Length)
            {
                throw new ArgumentException("No payload passed in.");
            }

            string payloadAsJson = Encoding.UTF8.GetString(payload);
            // The raw JSON is traced before parsing, so malformed payloads still appear in trace
            // logs.
            logger.WriteTrace("Push notification raw: {0}", args: payloadAsJson);
            
            // JToken.Parse throws a JsonReaderException on text that is not valid JSON, and that
            // exception is not caught in this method.
            var payloadToken = JToken.Parse(payloadAsJson);
            // Arrays and primitives such as [1] or 42 parse successfully but are not objects, so
            // they are rejected here.
            if (null == payloadToken || payloadToken is not JObject jPayload)
            {
                throw new InvalidCastException("The json passed was not a valid json object");
            }

            // The string cast yields null when 'type' is missing or is JSON null, so both cases
            // reach the empty check below.
            string typeName = (string)jPayload["type"];
            if (string.IsNullOrEmpty(typeName))
            {
                throw new NotifyMessageParseException("The json passed does not contain a 'type' property.");
            }

            // This TryParse is case-sensitive and also accepts numeric text. For example, '2'
            // parses as ChannelRegisteredEvent, and '7' parses as an unnamed value that later
            // reaches the null arm.
            if (Enum.TryParse(typeName, out NotifyPayloadTypeEnum payloadTypeAsEnum))
            {
                payloadType = payloadTypeAsEnum;
            }
            else
            {
                logger.WriteDebug($"Parsing the notification body type not possible. Raw value '{typeName}'");
                payloadType = NotifyPayloadTypeEnum.Unknown;
                // An unrecognised type name is not treated as an error: the caller receives null
                // with payloadType set to Unknown, so the caller must check for null.
                return null;
            }

            try
            {
                // The whole object, including its 'type' property, is converted into the body
                // class chosen by the parsed type.
                NotifyBody bodyPayload = payloadType switch
                {
                    NotifyPayloadTypeEnum.DriveItemChangedEvent => jPayload.ToObject<NotifyDriveItemChangedEventBody>(),
                    NotifyPayloadTypeEnum.ChannelRegisteredEvent => jPayload.ToObject<NotifyChannelRegisteredEventBody>(),
                    NotifyPayloadTypeEnum.ResourceUnregisteredEvent => jPayload.ToObject<NotifyResourceUnregisteredEventBody>(),
                    _ => null
                };
                // A parsed type with no body class, such as 'Unknown' or an undefined number,
                // reaches the null arm and becomes a NullReferenceException.
                bodyPayload = bodyPayload ?? throw new NullReferenceException($"Parsing the notification body threw an exception.");
                return bodyPayload;
            }
            catch (JsonSerializationException jsonSerialisationException)
            {
                // Only JSON serialisation errors are logged here; they are then rethrown with the
                // original stack trace.
                logger.WriteDebug($"DeserialiseNotifyMessage: An exception was throw deserialising the json {jsonSerialisationException.Message}");
                throw;
            }
        }

        /// <summary>
        /// Accepts a channel registered body only when its payload exists and passes the shared
        /// period checks; no resource checks are made. messageToVerify itself must not be null.
        /// </summary>
        public static bool VerifyChannelRegisteredEventMessage(ILog logger, NotifyChannelRegisteredEventBody messageToVerify)
        {
            if (null == messageToVerify.Payload)
            {
                logger.WriteDebug("VerifyDriveItemChangedEventMessage : Payload is NULL");
                return false;
            }
            return VerifyBasePayload(logger, messageToVerify.Payload);
        }

        /// <summary>
        /// Runs its checks in order: the payload is present, the base periods are non-zero, there
        /// is at least one resource, and every resource id is non-blank. The first failure logs and
        /// returns false.
        /// </summary>
        public static bool VerifyDriveItemChangedEventMessage(ILog logger, NotifyDriveItemChangedEventBody messageToVerify)
        {
            if (null == messageToVerify.Payload)
            {
                logger.WriteDebug("VerifyDriveItemChangedEventMessage : Payload is NULL");
                return false;
            }

            if(!VerifyBasePayload(logger, messageToVerify.Payload))
            {
                return false;
            }
            
            // An empty resource list fails in the same way as a missing one.
            if (null == messageToVerify.Payload.Resources || !messageToVerify.Payload.Resources.Any())
            {
                logger.WriteDebug("VerifyDriveItemChangedEventMessage : Payload.Resource is null or empty");
                return false;
            }

            foreach (var nextResource in messageToVerify.Payload.Resources)
            {
                // Whitespace-only ids such as ' ' count as empty, so one bad entry rejects the
                // whole message.
                if (string.IsNullOrWhiteSpace(nextResource.Resource))
                {
                    logger.WriteDebug("VerifyDriveItemChangedEventMessage : Payload.Resources Resource Id is empty");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Unlike the other checks, this one skips VerifyBasePayload, so zero periods are accepted.
        /// It only requires a payload with at least one resource and does not inspect the resource
        /// ids.
        /// </summary>
        public static bool VerifyResourceUnregisteredEventMessage(ILog logger, NotifyResourceUnregisteredEventBody messageToVerify)
        {
            if (null == messageToVerify.Payload)
            {
                logger.WriteDebug("VerifyResourceUnregisteredMessage : Payload is NULL");
                return false;
            }

            if (null == messageToVerify.Payload.Resources || !messageToVerify.Payload.Resources.Any())
            {
                logger.WriteDebug("VerifyResourceUnregisteredMessage : Payload.Resource is null or empty");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rejects a payload when any of the three periods is exactly zero. The checks run in field
        /// order, so only the first zero found is logged.
        /// </summary>
        private static bool VerifyBasePayload(ILog logger, BaseNotifyPayload basePayload)
        {
            if (0 == basePayload.ActiveDeltaPeriod)
            {
                logger.WriteDebug("VerifyBasePayload : Payload.ActiveDeltaPeriod is 0");
                return false;
            }

            if (0 == basePayload.FallbackDeltaPeriod)
            {
                logger.WriteDebug("VerifyBasePayload : Payload.FallbackDeltaPeriod is 0");
                return false;
            }

            if (0 == basePayload.NotificationPeriod)
            {
                logger.WriteDebug("VerifyBasePayload : Payload.NotificationPeriod is 0");
                return false;
            }
            return true;
        }

    }
}
