/*
 * Declares three int-backed enums in which every member pairs a fixed number with a text given by
 * the StringValue attribute from EVVETIA.GEN.Tools. The first, eDetailEncoderFaultReasons, gathers
 * result codes from several encoder and lock back ends into one type and keeps them apart by
 * numeric block. The second, eDeviceAssocFlag, names three device association states. The third,
 * eESSCommands, names commands whose texts differ from the member names for some members. Casts to
 * and from int use these numbers, so changing a number changes which member any stored or received
 * integer maps to, and changing a text changes what is reported for that code.
 */
using System;
using System.Linq;
using System.Text;
using EVVETIA.GEN.Tools;

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools
{
    /// <summary>
    /// One enum covers every fault or status result: the numeric value is the code and the
    /// StringValue text is the message. Members are not declared in numeric order, so the blocks
    /// below are grouped by meaning. 0 is success, 1 to 231 are numeric codes whose texts read like
    /// terminal messages, and 400 to 430 form the VIP_ block. 500 to 504 and 600 to 629 are further
    /// blocks, 701 stands alone, and 900000 to 999999 are generic fallbacks. Every value is
    /// distinct, so no two names alias the same number.
    /// </summary>
    public enum eDetailEncoderFaultReasons
    {
        /// <summary>
        /// Zero is also default(eDetailEncoderFaultReasons), so an unassigned field of this type
        /// reads as Success rather than as a fault.
        /// </summary>
        [StringValue("Transaction completed successfully")]Success =                                0,
        /// <summary>
        /// The fallback values sit far above every specific code, which tops out at 701, so they
        /// cannot collide with a code from any back end. NotApplicable marks a result where no code
        /// applies.
        /// </summary>
        [StringValue("NA")]NotApplicable =                                                          900000,
        /// <summary>
        /// EncoderResponse, GeneralSystemError and Undefined are catch-alls for results with no
        /// specific code. An int with no member, such as 5, still casts to this type, but
        /// Enum.IsDefined returns false for it and ToString returns "5".
        /// </summary>
        [StringValue("Transaction failed on encoder")]EncoderResponse =                             999997,
        /// <summary>
        /// GeneralSystemError (999998) and Undefined (999999) are the two highest values; nothing
        /// above 999999 is declared.
        /// </summary>
        [StringValue("Transaction Failed")]GeneralSystemError =                                     999998,
        [StringValue("Undefined")]Undefined =                                                       999999,
        /// <summary>
        /// The codes 207, 213, 214 and 228 in this run are phrased as yes/no questions. Their texts
        /// keep placeholder tokens such as mm/dd/yy hh:mm, nnnn and yy as literal characters, so
        /// the attribute alone never carries a real date, key number or level.
        /// </summary>
        [StringValue("NEW KEYS WERE MADE mm/dd/yy hh:mm AND WILL BE CANCELLED. MAKE NEW KEYS ANYWAY?")]ConfirmKeyCancel =                                                       207,
        /// <summary>
        /// A handler that treats every nonzero code as final would end a transaction at this code,
        /// even though its text asks the user to confirm.
        /// </summary>
        [StringValue("KEY # nnnn LV yy IS DUE FOR OR CHECKED OUT. MAKE DUPLICATE KEYS ANYWAY?")]ConfirmKeyDuplicate =	                                                  213,
        [StringValue("ALL KEYS WILL EXPIRE mm/dd/yy hh:mm BEFORE CHECK-OUT TIME. CONTINUE ANYWAY?")]ConfirmExpireBeforeCheckout  =                                         214,
        /// <summary>
        /// 216 is a refusal rather than a question, although it is declared among the confirmation
        /// codes.
        /// </summary>
        [StringValue("Maximum Duplicates made - 255 or Other Maxuimum, can't Make More Keys.")]MaxDuplicatesMadeReached = 216,
        [StringValue("KEY # nnnn, LV yy WAS MANUALLY CHECKED OUT mm/dd/yy hh:mm. CHECK BACK IN?")]ConfirmCheckBackIn =                                                         228,

        /// <summary>
        /// 161 to 163, 197 and 198 concern the chosen encoder station, and their texts tell the
        /// user to change the encoder number and request again.
        /// </summary>
        [StringValue("REQUESTED ENCODER IS NOT ONLINE OR DOES NOT EXIST. CHANGE ENCODER # AND RE-REQUEST.")]EncoderNotOnlineOrNotExist =                                161,
        [StringValue("REQUESTED ENCODER IS NOT RESPONDING.  CHECK ENCODER OR  CHANGE ENCODER # AND RE-REQUEST.")]EncoderNotResponding =                                162,
        [StringValue("STATION # xx IS NOT AN ENCODER. CHANGE ENCODER # AND RE-REQUEST.")]InvalidEncoderNumber =                                                163,
        /// <summary>
        /// 197 and 198 are declared next to 163 by meaning, not by number. 198 (encoder busy) and
        /// 425 (selected encoder busy) describe similar states but are separate values.
        /// </summary>
        [StringValue("STATION # xx HAS A BAD ROM. CONTACT NORRAVIO. CHANGE ENCODER # AND RE-REQUEST.")]EncoderMemoryError =                                              197,
        [StringValue("REQUESTED ENCODER IS BUSY WITH ANOTHER REQUEST. RETRY LATER OR CHANGE ENCODER # AND RE-REQUEST.")]EncoderBusy =                                   198,
        /// <summary>
        /// From here the low codes run out of numeric order (1, 2, 25 and so on up to 231, then 159
        /// to 188). Finding a free number therefore means checking the whole enum, not just
        /// neighbouring lines.
        /// </summary>
        [StringValue("PMS INTERFACE REQUESTED UNAVAILABLE TRANSACTION NUMBER.")]                                                                TransactionTypeNotAvailable =                  1,              
        [StringValue("THE REQUESTED KEY LEVEL IS NOT RELEVANT FOR THIS TRANSACTION.")]                                                          TransactionNotSupportKeyLevel =                             2,
        /// <summary>
        /// 25, 32, 45 and 47 describe software and file problems on the main system side, while 26,
        /// 27, 100, 101 and similar texts put the problem on the calling interface.
        /// </summary>
        [StringValue("NORRAVIO ENI CORE AND TX SOFTWARE IS INCOMPATIBLE. CONTACT NORRAVIO.")]                                                       InternalSoftwareErrorCompatibility =                        25,
        [StringValue("PMS INTERFACE REQUESTED AN INVALID TRANSACTION. CONTACT PMS COMPANY.")]                                                   TransactionTypeInvalid =                            26,
        /// <summary>
        /// The minimum password length of three characters appears only inside this text; nothing
        /// in the enum enforces it.
        /// </summary>
        [StringValue("PMS INTERFACE SENT PASSWORD LESS THAN THREE CHARACTERS. CONTACT PMS COMPANY.")]                                           InsufficientPasswordLength =                        27,
        [StringValue("YOUR NORRAVIO INTERFACE PASSWORD IS INVALID. MUST CHANGE TO PMS PASSWORD.")]                                                PasswordInvalid =                      30,
        [StringValue("YOU ARE NOT AUTHORIZED IN NORRAVIO TO DO THIS TRANSACTION. MUST FIRST BE GIVEN AUTHORIZATION.")]                            TransactionUnauthorized =                      31,
        [StringValue("NORRAVIO MAIN COMPUTER IS MISSING REQUIRED DATA FILES. CONTACT NORRAVIO.")]                                                   InternalSoftwareErrorDataFiles =                           32,
        [StringValue("REQUESTED KEY NUMBER  DOES NOT EXIST IN NORRAVIO DATABASE. CONTACT NORRAVIO TO ADD.")]                                        TransactionKeyLevelNotAavailable =                          39,
        [StringValue("NORRAVIO MAIN COMPUTER IS MISSING REQUIRED KEY FILES. CONTACT NORRAVIO.")]                                                    InternalSoftwareErrorKeyFiles =                            45,
        [StringValue("NORRAVIO COMPUTER IS ARCHIVING OR REPLACING FILES. MUST WAIT UNTIL DONE.")]                                                 InternalSoftwareBusyArchiving =                            47,
        [StringValue("REQUESTED KEY NUMBER IS CURRENTLY BEING ACCESSED BY ANOTHER TERMINAL.")]                                                  TransactionKeyNumberNotAavailable =                         50,
        [StringValue("KEY # nnnn, LV yy IS INCORRECTLY DESIGNATED AS FAILSAFE. CONTACT NORRAVIO.")]                                               TransactionKeyNumberIncorrectFormat =                       51,
        [StringValue("YOU ARE NOT AUTHORIZED IN NORRAVIO TO MAKE THE REQUESTED KEY")]                                                             TransactionUnauthorizedKey =                           52,
        [StringValue("PMS INTERFACE MESSAGE FORMAT IS INCORRECT. CONTACT PMS COMPANY.")]                                                        InvalidTransactionRequest =                       100,
        [StringValue("PMS INTERFACE USED AN INVALID PMS TERMINAL REQUEST #. CONTACT PMS COMPANY.")]                                             InvalidPMSTerminalNumber =                         101,
        /// <summary>
        /// 102 and 109 state their allowed ranges only in their texts: key level 1 to 4 and encoder
        /// station 1 to 99.
        /// </summary>
        [StringValue("THE KEY LEVEL MUST BE BETWEEN 1 AND 4. CHANGE AND RE-REQUEST.")]                                                          TransactionKeyNumberOutOfRange =                       102,
        [StringValue("REQUESTED KEY CONTAINS INVALID CHARACTERS. RE-ENTER KEY NUMBER AND RE-REQUEST.")]                                             TransactionKeyNumberNotNumeric =                          103,
        /// <summary>
        /// 103 and 104 split a bad key number into a non-numeric case and an empty case, so each
        /// can be reported separately.
        /// </summary>
        [StringValue("KEY NUMBER CANNOT BE NULL. RE-ENTER KEY NUMBER AND RE-REQUEST.")]                                                         TransactionKeyNumberNULL =                           104,
        [StringValue("PMS INTERFACE REQUESTED AN INVALID DATE. CONTACT PMS COMPANY.")]                                                          InvalidPMSRequestDate =                           107,
        [StringValue("PMS INTERFACE REQUESTED AN INVALID TIME. CONTACT PMS COMPANY.")]                                                          InvalidPMSRequestTime =                       108,
        [StringValue("THE ENCODER STATION MUST BE BETWEEN 1 AND 99. CHANGE AND RE-REQUEST.")]                                                   TransactionEncoderNumberOutOfRange =                      109,
        /// <summary>
        /// 110 covers a request for zero keys; its text gives 1 as the smallest allowed count.
        /// </summary>
        [StringValue("YOU MUST REQUEST AT LEAST 1 KEY. CHANGE AND RE-REQUEST.")]                                                                TransactionKeyNumberOfKeysZERO =                          110,
        /// <summary>
        /// The numbers 21 and 22 in texts 111 and 122 are response values of the other side. They
        /// appear only inside the strings and are not members of this enum.
        /// </summary>
        [StringValue("INVALID PMS INTERFACE RESPONSE (21 OR 22). CONTACT PMS COMPANY.")]                                                       InvalidPMSResponse =                     111,
        [StringValue("NORRAVIO INTERFACE COULD NOT ACCEPT ANOTHER REQUEST. RE-REQUEST IF DESIRED.")]                                              UnableToProcessRequest =                           112,
        [StringValue("PMS INTERFACE LOST YOUR REQUEST. RE-REQUEST IF DESIRED.")]                                                                UnableToProcessLostRequest =                  113,            
        /// <summary>
        /// 114 is a timeout while waiting for a continuation response and 115 is a general
        /// communications timeout. 133, 134, 175 and 190 are further, separate timeout codes.
        /// </summary>
        [StringValue("NORRAVIO TIMED OUT WAITING FOR A CONTINUATION RESPONSE. RE-REQUEST IF DESIRED.")]                                           TimeoutWaitingResponse =                          114,
        [StringValue("NORRAVIO TIMED OUT YOUR REQUEST - GENERAL COMMUNICATIONS TIME OUT OCCURRED.")]                                              TimeoutGeneralComError =                           115,
        [StringValue("NO ALTERNATE ENCODER WAS SELECTED. REQUEST IS TERMINATED.")]                                                              InvalidEncoderReqTerminated =                 116,
        [StringValue("YOU DID NOT OVERRIDE ERROR. REQUEST IS TERMINATED.")]                                                                     ErrorNotOverridenReqTerminated =                 117,
        [StringValue("INCOMPATIBLE NORRAVIO AND PMS INTERFACE SOFTWARE. CONTACT NORRAVIO AND PMS COMPANY.")]                                        IncompatiblePMSInterface =                        118,
        [StringValue("REQUESTED KEY IS A BATCH KEY. USE NORRAVIO TERMINAL OR CONTACT NORRAVIO.")]                                                   TransactionKeyNotValid =                          119,
        [StringValue("REQUESTED KEY AND LEVEL IS A FAILSAFE KEY. USE NORRAVIO TERMINAL OR CONTACT NORRAVIO.")]                                      TransactionKeyAndLevelNotValid =                                  120,
        /// <summary>
        /// 121 (request lost on this side) and 113 (request lost by the calling interface) are two
        /// distinct codes for a lost request.
        /// </summary>
        [StringValue("NORRAVIO LOST YOUR REQUEST. RE-REQUEST IF DESIRED.")]                                                                       TransactionRequestWasLost =                        121,
        [StringValue("PMS SENT PFC 22 OR 21 WHEN NORRAVIO DID NOT EXPECT EITHER. CONTACT PMS COMPANY.")]                                          InvalidTransactionTypeReceived =                        122,
        [StringValue("NORRAVIO SENT STANDARD GRC BUT PMS INDICATED INVALID GRC CODE. CONTACT PMS COMPANY.")]                                      InvalidGRCCode =                           123,
        [StringValue("PMS INTERFACE USED AN INVALID PASS OPTION > 1. CONTACT PMS COMPANY.")]                                                    InvalidPassOption =                        124,
        [StringValue("PMS INTERFACE USED AN INVALID PASS # = 0 or > 12. CONTACT PMS COMPANY.")]                                                 InvalidPassNumber =                       125,
        [StringValue("PMS INTERFACE USED AN INVALID # OF SECONDS. CONTACT PMS COMPANY.")]                                                       InvalidNumberOfSeconds =                        126,
        [StringValue("PMS INTERFACE USED INCORRECT DESTINATION STATION #. CONTACT PMS COMPANY.")]                                               InvalidDestinationTerminalNumber =                        127,
        [StringValue("PMS INTERFACE USED NON-NUMERIC CHARACTERS FOR NUMERIC FIELD. CONTACT PMS COMPANY.")]                                      InvalidNumericField =                          128,
        /// <summary>
        /// 132 reports, by its text, an error that was itself not handled properly.
        /// </summary>
        [StringValue("NORRAVIO ERROR NOT HANDLED PROPERLY. CONTACT NORRAVIO.")]                                                                     SystemErrorFailed = 132,
        [StringValue("TIMED OUT WAITING FOR ENI BUFFER TO PMS INTERFACE.")]                                                                     InternalMemoryTimeoutError =                    133,
        [StringValue("TIMED OUT WAITING FOR NORRAVIO COMPUTER TO ACCEPT REQUEST.")]                                                               InternalSyncTimeoutError =                    134,
        /// <summary>
        /// The transaction numbers 57 and 25 inside texts 148 and 149 have nothing to do with
        /// member values; member 25 here is InternalSoftwareErrorCompatibility.
        /// </summary>
        [StringValue("LOCK mmmmm FOR KEY # nnnn, LV yy IS INACCESSIBLE. RESTORE ACCESS (TX 57) FIRST.")]                                        TransactionLockKeyInaccessible =                          148,
        [StringValue("KEY # nnnn, LV yy IS INACCESSIBLE. MUST RESTORE ACCESS FIRST (TX 25).")]                                                  TransactionKeyInaccessible =                     149, 
        /// <summary>
        /// 189 means the request ended because an abort message arrived, not because of a device
        /// fault.
        /// </summary>
        [StringValue("ORIGINAL REQUEST WAS ABORTED PER ABORT MESSAGE.")]                                                                        RequestWasAborted =                       189,
        /// <summary>
        /// 190 to 194 are physical key problems at the encoder: a timeout waiting for insertion, a
        /// jam, wrong orientation and possible damage. 191 is not declared.
        /// </summary>
        [StringValue("REQUESTED ENCODER TIMED OUT WAITING FOR KEY TO BE INSERTED. RETRY IF DESIRED.")]                                           TimeoutWaitingKey =                           190,
        [StringValue("REQUESTED ENCODER HAS A JAMMED KEY INSIDE. PRESS RUN MOTOR SWITCH FIRST.")]                                               KeyJammed =                          192,
        [StringValue("KEY WAS REJECTED. KEY MUST BE FACE UP AND POINTING IN. RETRY IF DESIRED.")]                                               KeyNotFaceUp =                           193,
        [StringValue("KEY WAS REJECTED AND MAY BE DAMAGED. USE A DIFFERENT KEY AND RETRY IF DESIRED.")]                                         KeyMaybeDamaged =                    194,
        [StringValue("ENCODER DID NOT RESPOND. CHECK IT FOR PROBLEMS. RETRY IF DESIRED.")]                                                      EncoderNoResponse =                           199,
        [StringValue("NO PRE-REG KEY EXISTS FOR REQUESTED KEY NUMBER. TRY ANOTHER KEY OR MAKE NEW KEYS.")]                                      KeyNotPreRegistered =                     200,
        /// <summary>
        /// 211 concerns a check-out date and time entered earlier than the system date and time.
        /// </summary>
        [StringValue("Checkout Date and Time Entered (Less than) System Date and Time.")]                                                       CheckoutDateLessThanSystemDate =                         211,
        /// <summary>
        /// 219 and 220 each hold two alternative messages in one string, split by whether key
        /// expiration is a request-screen field. The attribute keeps both halves as a single value.
        /// </summary>
        [StringValue("IF KEY EXPIRATION IS NOT A KEY REQUEST SCREEN FIELD: KEY EXPIRATION mm/dd/yy CANNOT BE 9 YEARS FROM NOW. CONTACT PMS COMPANY. OTHERWISE KEY EXPIRATION IS A KEY REQUEST SCREEN FIELD: KEY EXPIRATION mm/dd/yy CANNOT BE 9 YEARS FROM NOW. CHANGE EXPIRATION.")]KeyExpirationInFuture =             219,
        [StringValue("IF KEY EXPIRATION IS NOT A KEY REQUEST SCREEN FIELD: KEY EXPIRATION mm/dd/yy SHIFT hh:mm HAS ALREADY PASSED. CONTACT PMS COMPANY. OTHERWISE KEY EXPIRATION IS A KEY REQUEST SCREEN FILED: KEY EXPIRATION mm/dd/yy SHIFT hh:mm HAS ALREADY PASSED. CHANGE EXPIRATION.")]KeyExpirationInPast =             220,
        [StringValue("PASS # yy MUST BE SELECTED. CONTACT PMS COMPANY OR ENTER #.")]                                                            MustProvidePassLevelNo =                    221,
        [StringValue("PASS # yy IS NOT A VALID PASS #. CONTACT PMS COMPANY OR ENTER #.")]                                                       PassNumberIsInvalid =                   222,
        /// <summary>
        /// 227 refuses a new key sequence because keys were made too recently; the time in the text
        /// is a placeholder.
        /// </summary>
        [StringValue("NEW KEYS WERE RECENTLY MADE mm/dd/yy hh:mm SO A NEW SEQUENCE CANNOT BE MADE YET.")]                                       UnableToCreateKeyNewSequenceRequired =                          227,
        [StringValue("USE NORRAVIO AND VERIFY GUESTS KEY BEFORE CONTINUING.")]                                                                    UnableToProcessVerifyGuestKey =                           231,
        /// <summary>
        /// 159 to 188 concern the main computer, its interface and its files, and they are declared
        /// after the 2xx codes. Within that range 161 to 163 are declared earlier, and 167, 169,
        /// 172, 174, 178, 179 and 186 are not declared.
        /// </summary>
        [StringValue("NORRAVIO MAIN COMPUTER IS NOT POLLING ENI.")]                                                                               InternalPollingError =                        159,
        [StringValue("NORRAVIO ENI OR MAIN COMPUTER IS NOT ONLINE.")]                                                                             InternalOnlineError =                         160,
        [StringValue("NORRAVIO KEY DATA FILES ARE CORRUPT. CONTACT NORRAVIO.")]                                                                     InternalKeyDataFilesCorrupted =                          164,
        [StringValue("NORRAVIO MAIN COMPUTER STATION ERROR RESPONSE. NOTIFY NORRAVIO.")]                                                            InternalSystemResponseError =                         165,
        /// <summary>
        /// 166 and 168 are busy states whose texts invite a retry, unlike 164 and 165, whose texts
        /// ask for support.
        /// </summary>
        [StringValue("NORRAVIO INTERFACE IS BUSY SIGNING ON. RETRY LATER.")]                                                                      InternalSystemStartupBusy =                         166,   
        [StringValue("NORRAVIO INTERFACE IS BUSY CLEARING REQUESTS DUE TO UNLINK. RE-REQUEST IF DESIRED.")]                                       InternalSystemBusyClearing =                          168,
        [StringValue("NORRAVIO MAIN COMPUTER CALLED INVALID PROGRAM ROUTING. NOTIFY NORRAVIO.")]                                                    InternalSystemExecError =                          170,
        [StringValue("NORRAVIO COMPUTER COULD NOT ACCEPT ANOTHER REQUEST. RE-REQUEST IF DESIRED.")]                                               InternalSystemErrorUnableToProcessRequests =                       171,
        [StringValue("NORRAVIO COMPUTER DRIVE ACCESS PROBLEM. NOTIFY NORRAVIO.")]                                                                   InternalSystemErrorDriveAccessProblem =                         173,
        [StringValue("NORRAVIO SYSTEM CAUSED TIME OUT ON YOUR RE-REQUEST. RE-REQUEST IF DESIRED.")]                                               InternalSystemErrorTimeoutToProcessRequests =                 175,
        [StringValue("NORRAVIO TX FILE DELETION PROBLEM. NOTIFY NORRAVIO.")]                                                                        InternalSystemErrorFileDeletion =                     176,
        [StringValue("NORRAVIO TX FILE IS CORRUPT. NOTIFY NORRAVIO.")]                                                                              InternalSystemErrorFileCorrupted =                        177,
        [StringValue("NORRAVIO COMPUTER RAM SPACE PROBLEM. RE-REQUEST IF DESIRED.")]                                                              InternalSystemErrorMemoryProblem =                        180,
        [StringValue("NORRAVIO COMPUTER CLOCK HARDWARE PROBLEM. NOTIFY NORRAVIO.")]                                                                 InternalSystemErrorClockProblem =                         181,
        [StringValue("NORRAVIO CALCULATION OVERFLOW. NOTIFY NORRAVIO.")]                                                                            InternalSystemErrorOverflowProblem =                         182,
        [StringValue("NORRAVIO SYSTEM HAS READ BEYOND END OF FILE PROBLEM. CONTACT NORRAVIO.")]                                                     InternalSystemFilePointerProblem =                         183,
        [StringValue("NORRAVIO COMPUTER OUT OF DISK SPACE. NOTIFY NORRAVIO.")]                                                                      InternalSystemOutOfDiskSpaceProblem =                         184,
        [StringValue("NORRAVIO COMPUTER FILE WRITE ERROR. NOTIFY NORRAVIO.")]                                                                       InternalSystemFileWriteProblem =                         185,
        [StringValue("NORRAVIO SYSTEM HAS A FILE NOT FOUND PROBLEM. CONTACT NORRAVIO.")]                                                            InternalSystemFileNotFoundProblem =                        187,
        [StringValue("NORRAVIO CANNOT OPEN A FILE. NOTIFY NORRAVIO.")]                                                                              InternalSystemFileNotReadableProblem =                        188,

        /// <summary>
        /// VIP_None is the only member of this enum without a StringValue attribute, so it carries
        /// no text. It is the base of the 400 block, and 401 to 430 follow without gaps.
        /// </summary>
        VIP_None =                     400,
        /// <summary>
        /// VIP_Success at 401 is a second success value besides Success at 0, so a check against
        /// Success alone treats 401 as a fault.
        /// </summary>
        [StringValue("Request command completed successfully.")]VIP_Success =              401,
        /// <summary>
        /// 402 and 423 are logging failures on the host, not key or encoder faults.
        /// </summary>
        [StringValue("Unable to create log file. This might be related to security issues with Windows. Make sure SYMELOR services have administrative rights.")]VIP_CREATE_LOGFILE_FAILED =        402,
        [StringValue("Invalid command or requested operation not supported.")]VIP_INVALID_COMMAND =             403,
        /// <summary>
        /// 404, 414, 415 and 416 concern the encoder connection (setup, USB link, connect,
        /// disconnect), while 406 to 413 concern the key itself.
        /// </summary>
        [StringValue("Encoder is not plugged or not configured correctly. If the problem persists try re-installing the encoder driver and SYMELOR service.")]VIP_INITIALIZATION_FAILED =      404,
        [StringValue("Encoder is not reporting status - verify encoder version.")]VIP_REQUEST_STATUS_FAILED =  405,
        [StringValue("Error writing on Key - the key may be damaged, wrong format or made by a non SYMELOR publisher.")]VIP_WRITE_ERROR =           406,
        /// <summary>
        /// 407 and 410 share the same text, and 426, 429, 504 and 600 share one generic text. A
        /// text can therefore not be mapped back to a single member; only the number identifies it.
        /// </summary>
        [StringValue("Key was not recognized or not present infront of reader/encer.")]VIP_WRITE_TIMEOUT =         407,
        [StringValue("Error reading from Key - may be damaged, wrong format or made by a non SYMELOR publisher.")]VIP_READ_ERROR =            408,
        /// <summary>
        /// 409 means the key's access sector keys do not match the ones provided.
        /// </summary>
        [StringValue("Card authentication failed - Access Sector keys not the same as provided.")]VIP_CARD_AUTH_FAILED =       409,
        [StringValue("Key was not recognized or not present infront of reader/encer.")]VIP_READ_TIMEOUT =          410,
        [StringValue("Key was not recognized  - possibly other non supported key format.")]VIP_UNKNOWN_CARD_FORMAT =    411,
        [StringValue("Key does not have that sector number.")]VIP_INVALID_SECTOR =          412,
        [StringValue("Key is not formated. Try encoding the key.")]VIP_CARD_NOT_FORMATED =       413,
        [StringValue("Connection error on USB. Verify cable.")]VIP_ENCODER_FAILURE =        414,
        [StringValue("On initial connection - failure to establish connection. Verify cable.")]VIP_ENCODER_CONNECT_FAILED =  415,
        [StringValue("On disconnect - failure to disconnect. Verify cable.")]VIP_ENCODER_DISCONNECT_FAILED =       416,
        [StringValue("The Key was not created by SYMELOR.")]VIP_NOT_NORRAVIO_PUBLISHER =    417,
        /// <summary>
        /// 418 and 419 report key presence: no key, and more than one key in the field.
        /// </summary>
        [StringValue("Encoder status notifying there is no key to be read or encoded on.")]VIP_NO_CARD_PRESENT =         418,
        [StringValue("More than one key was presented to the reader/encoder.")]VIP_TOO_MUCH_CARDS =          419,
        [StringValue("The Key is full.")]VIP_NO_FREE_SECTORS =         420,
        [StringValue("Could not find any information to identify the key.")]VIP_NO_TAGS_FOUND =              421,
        /// <summary>
        /// By its text, 422 asks for confirmation rather than reporting a hard failure: the key
        /// holds data, and the request must be repeated with the overwrite flag set.
        /// </summary>
        [StringValue("Key is not blank. Need to send request with Overwrite flag set to true.")]VIP_RequestConfirmationToOverwriteKey =   422,
        [StringValue("Unable to access event viewer for writing. This might be related to security issues with Windows. Make sure SYMELOR services have administrative rights.")]VIP_FatalErrorWithEViewer =                     423,
        [StringValue("Some configuration data was not set.")]VIP_DataNotFound = 424,
        [StringValue("The selected encoder is busy.")]VIP_EncoderBusy = 425,
        [StringValue("Generic exception message notifying a system error occured.")]VIP_Failed = 426,
        /// <summary>
        /// 427 to 429 belong to the 400 block even though their names drop the VIP_ prefix. A
        /// name-prefix test would miss them, while a test on the range 400 to 430 catches them.
        /// </summary>
        [StringValue("The VIP Number format is incorrect.")]IncorrectVIPNumberFormat = 427,
        [StringValue("he system could not build the VIP Number..")]VIPNumberFailedToBuild = 428,
        [StringValue("Generic exception message notifying a system error occured.")]VIPExceptionRaised = 429,
        /// <summary>
        /// 430 is the last code of the 400 block.
        /// </summary>
        [StringValue("There is an error in the configuration of the key sectors.")]VIP_EROR_KeyConfigData = 430,

        /// <summary>
        /// 500 to 504 form their own block, starting with a general not-supported result.
        /// </summary>
        [StringValue("Operation not supported.")]OperationNotSupported = 500,
        [StringValue("Internal Translation Error")]SYMELORLodgingInterfaceTranslationError = 501,
        /// <summary>
        /// 502 and 503 have identical texts, so only the number tells the URL case from the
        /// credential case, going by the member names.
        /// </summary>
        [StringValue("Web Service credentials missing or wrong values.")]SYMELORLodgingInterfaceWSURLError = 502,
        [StringValue("Web Service credentials missing or wrong values.")]SYMELORLodgingInterfaceCredentialError = 503,
        [StringValue("Generic exception message notifying a system error occured.")]SYMELORLodgingInterfaceExceptionRaised = 504,
        
        /// <summary>
        /// 600 to 629 run without gaps: 600 is the generic exception entry and 601 to 629 are
        /// specific device results.
        /// </summary>
        [StringValue("Generic exception message notifying a system error occured.")]ATLASExceptionRaised = 600,    
        [StringValue("Illegal command received.")]ATLASIllegalCmdRcv=601,
        [StringValue("Illegal field.")]ATLASIllegalField=602,
        [StringValue("Encoder error.")]ATLASEncoderError=603,
        [StringValue("Reader error.")]ATLASReaderError =604,
        [StringValue("Insufficient data.")]ATLASInsufficientData=605,
        [StringValue("Too much data.")]ATLASTooMuchData=606,
        [StringValue("Invalid room number.")]ATLASInvalidRoomNo=607,
        [StringValue("Invalid authorization.")]ATLASInvalidAuthorization=608,
        /// <summary>
        /// 609 is the no-card result of this block. 418 in the 400 block means much the same, but
        /// the two stay separate values.
        /// </summary>
        [StringValue("Card not inserted")]ATLASCardNotInserted=609,
        [StringValue("Check-in date out of range.")]ATLASCheckInOutOfRange=610,
        [StringValue("Check-in date larger than Check-out.")]ATLASCheckInLargerCheckOut=611,
        [StringValue("Check-in date smaller than Creation date.")]ATLASCheckInSmallerCreation=612,
        [StringValue("No inner door selected.")]ATLASNoInnerDoorsSelected=613,
        [StringValue("Invalid expiry date.")]ATLASInvalidExpiry=614,
        [StringValue("Not a guest key device.")]ATLASNotGuestCard=615,
        [StringValue("Unexpected failure.")]ATLASFailed=616,
        [StringValue("Higher authorization needed.")]ATLASHigherAuthorizarionNeeded=617,
        [StringValue("Room number out of range.")]ATLASRoomNoOutOfRange=618,
        [StringValue("Disabled functionality.")]ATLASDisabledFunction=619,
        [StringValue("Invalid device address.")]ATLASInvalidDeviceAddress=620,
        /// <summary>
        /// 621 and 425 both describe a busy device, in different blocks.
        /// </summary>
        [StringValue("Device busy.")]ATLASDeviceBusy=621,
        [StringValue("Device inactive.")]ATLASDeviceInactive=622,
        [StringValue("Communication failure.")]ATLASCommFailure=623,
        [StringValue("Decoding error.")]ATLASDecodingError=624,
        [StringValue("Key device not supported.")]ATLASCardNotSupported=625,
        [StringValue("Invalid creation date.")]ATLASInvalidCreation=626,
        [StringValue("Invalid Check-in date.")]ATLASInvalidCheckIn=627,
        [StringValue("Invalid keycard coercivity.")]ATLASInvalidCoercivity=628,
        [StringValue("Keycard coercivity not supported.")]ATLASUnsupportedCoercivity=629,

        /// <summary>
        /// 701 is the only member in the 700 range.
        /// </summary>
        [StringValue("Key Delivery Service Failed.")]KDSFail = 701,
    }


    /// <summary>
    /// Three association states keyed 0 to 2. Despite the Flag suffix the type has no [Flags]
    /// attribute, so a combined value such as 1 | 2 = 3 names no member and its ToString returns
    /// "3".
    /// </summary>
    public enum eDeviceAssocFlag
    {

        /// <summary>
        /// Members are declared in descending order; the order has no effect because every value is
        /// given explicitly.
        /// </summary>
        [StringValue("Device offline")]MHAL_DEVICE_OFFLINE_FLAG = 2,
        /// <summary>
        /// 1 marks a device that has joined, and 2 marks one that is offline.
        /// </summary>
        [StringValue("Device has joined")]MHAL_DEVICE_JOIN_FLAG = 1, 
        /// <summary>
        /// Online is 0, which is also default(eDeviceAssocFlag), so a field of this type reads as
        /// online until it is set.
        /// </summary>
        [StringValue("Device is back online")]MHAL_DEVICE_ONLINE_FLAG = 0

    }

    /// <summary>
    /// Command codes run from 0 to 10 without gaps. For some members the text differs from the
    /// member name, so ToString and the StringValue text can give different strings for the same
    /// command.
    /// </summary>
    [Serializable]public enum eESSCommands
    {
        /// <summary>
        /// None at 0 is the default value, so an unset command reads as None.
        /// </summary>
        [StringValue("None")]None = 0,
        [StringValue("GetStatus")]GetStatus = 1,
        /// <summary>
        /// BaseConfig and FullConfig carry the shorter texts Base and Full, so ToString returns
        /// "BaseConfig" while the attribute gives "Base". A lookup by text has to compare against
        /// the attribute value.
        /// </summary>
        [StringValue("Base")]BaseConfig = 2,
        [StringValue("Full")]FullConfig = 3,
        /// <summary>
        /// AddRecord to GetRecord (4 to 7) are per-record commands, while 8 and 9 read and write
        /// the whole database, going by their texts.
        /// </summary>
        [StringValue("AddRecord")]AddRecord = 4,
        [StringValue("UpdateRecord")]UpdateRecord = 5,
        [StringValue("DeleteRecord")]DeleteRecord = 6,
        [StringValue("GetRecord")]GetRecord = 7,
        [StringValue("FullDBRead")]FullDBRead = 8,
        [StringValue("FullDBWrite")]FullDBWrite = 9,
        /// <summary>
        /// The text for DebugLog is GetDebugLog with a trailing space that is part of the value, so
        /// an exact comparison against "GetDebugLog" without the space does not match.
        /// </summary>
        [StringValue("GetDebugLog ")]DebugLog = 10,
    }

}
